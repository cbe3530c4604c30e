/*
 * A WPF user control whose code-behind only loads its XAML markup when constructed.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.ManagerFolderStructureView
{
    public partial class ManagerFolderStructureView : UserControl
    {
        public ManagerFolderStructureView()
        {
            InitializeComponent();
        }
    }
}
