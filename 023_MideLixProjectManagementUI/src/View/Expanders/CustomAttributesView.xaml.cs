/*
 * A WPF user control whose code-behind only loads its XAML markup when constructed and adds no
 * logic of its own.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.Expanders
{
    /// <summary>
    /// Interaction logic for CustomAttributesView.xaml
    /// </summary>
    public partial class CustomAttributesView : UserControl
    {
        public CustomAttributesView()
        {
            InitializeComponent();
        }
    }
}
