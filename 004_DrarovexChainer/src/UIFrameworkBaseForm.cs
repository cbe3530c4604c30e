using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer
{
    /// <summary>
    /// The chainer's window as customisation code sees it (UIFramework). Closing the window, or its cancel button,
    /// raises FrameClosing so that the running workflow can stop; the window itself closes only when the task ends.
    /// </summary>
    public abstract class UIFrameworkBaseForm : Form, UIFramework
    {
        public event EventHandler FrameClosing;

        public IWin32Window Window => this;

        public abstract string TitleText { get; set; }

        public abstract string StatusText { get; set; }

        public abstract string ProgressText { get; set; }

        protected abstract bool CancelEnabled { get; set; }

        public abstract void BeforeWorkflow(IWorkflow workflow, IList<IStep> steps, UserInterfaceLevel UILevel);

        public abstract void BeforeStep(IWorkflow workflow, IStep step);

        public abstract void AfterStep(IWorkflow workflow, IStep step);

        public abstract void ShowCollectorUI();

        public abstract void ShowProgressOnlyUI();

        public abstract void ShowSystemAlterationUI();

        public abstract void SizeToFit(Size spaceRequired);

        public abstract void InstallCounter(ProgressCounter counter);

        public abstract void UninstallCounter();

        public abstract void InstallCollector(UserControl newCollector);

        public abstract void UninstallCollector();

        /// <summary>
        /// The cancel button: asks once to stop.
        /// </summary>
        protected void HandleCancel(object sender, EventArgs e)
        {
            CancelEnabled = false;
            FrameClosing?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                FrameClosing?.Invoke(this, EventArgs.Empty);
            }
            base.OnFormClosing(e);
        }
    }
}
