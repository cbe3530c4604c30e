/*
 * A WPF user control whose constructor only loads its XAML markup; the code-behind holds no
 * further logic or state.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.InformationView
{
    /// <summary>
    /// Interaction logic for EmptyProjectListInfoView.xaml
    /// </summary>
    public partial class EmptyProjectListInfoView : UserControl
    {
        public EmptyProjectListInfoView()
        {
            InitializeComponent();
        }
    }
}
