/*
 * A WPF user control whose constructor just loads its XAML markup; it has no other code-behind
 * logic.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.Notifications
{
    /// <summary>
    /// Interaction logic for NotificationsView.xaml
    /// </summary>
    public partial class NotificationsView : UserControl
    {
        public NotificationsView()
        {
            InitializeComponent();
        }
    }
}
