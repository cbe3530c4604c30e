using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.Reports
{
    /// <summary>
    /// Interaction logic for ReportsView.xaml
    /// </summary>
    public partial class ReportsView : UserControl
    {
        public ReportsView()
        {
            // Loads the XAML markup; without it the view shows nothing.
            InitializeComponent();
        }
    }
}
