/*
 * A WPF user control whose code-behind does nothing beyond loading its XAML markup in the
 * constructor; it keeps no state.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.InformationView
{
    /// <summary>
    /// Interaction logic for ProjectNotSelectedInfoView.xaml
    /// </summary>
    public partial class ProjectNotSelectedInfoView : UserControl
    {
        public ProjectNotSelectedInfoView()
        {
            InitializeComponent();
        }
    }
}
