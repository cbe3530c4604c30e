using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.Expanders
{
    /// <summary>
    /// Interaction logic for AttributesView.xaml
    /// </summary>
    public partial class AttributesView : UserControl
    {
        public AttributesView()
        {
            // Loads the XAML markup; without it the expander content is empty.
            InitializeComponent();
        }
    }
}
