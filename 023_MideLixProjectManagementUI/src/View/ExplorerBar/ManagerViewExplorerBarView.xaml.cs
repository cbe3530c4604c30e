/*
 * A WPF user control that loads its XAML markup and offers disposal through IInternalUIControl.
 * Dispose calls the virtual Dispose(true) first and then suppresses finalization. The base
 * overload does nothing, so cleanup exists only in an overriding subclass.
 */
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform;

namespace MideLix.ProjectManagement.UI.View.ExplorerBar
{
    /// <summary>
    /// Interaction logic for ManagerViewExplorerBarView.xaml
    /// </summary>
    public partial class ManagerViewExplorerBarView : UserControl, IInternalUIControl
    {
        /// <summary>
        /// Create ManagerViewExplorerBarView
        /// </summary>
        public ManagerViewExplorerBarView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty hook; derived classes can override it, and it receives true when called from the
        /// public Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
