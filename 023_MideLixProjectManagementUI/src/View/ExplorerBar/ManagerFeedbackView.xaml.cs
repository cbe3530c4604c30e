/*
 * A WPF user control that loads its XAML markup and follows the dispose pattern. The public
 * Dispose calls the virtual Dispose(true) and then suppresses finalization. The virtual overload
 * is empty here, so nothing is released unless a derived class overrides it.
 */
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform;

namespace MideLix.ProjectManagement.UI.View.ExplorerBar
{
    /// <summary>
    /// Interaction logic for ManagerFeedbackView.xaml
    /// </summary>
    public partial class ManagerFeedbackView : UserControl, IInternalUIControl
    {
        /// <summary>
        /// Create ManagerFeedbackView
        /// </summary>
        public ManagerFeedbackView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Override point for derived controls; disposing is true when reached through the public
        /// Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
