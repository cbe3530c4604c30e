/*
 * Gives packages run as external processes a progress display that has no measurable progress.
 * Initialise checks its arguments, puts an endless progress counter with the text "Please wait."
 * into the frame, keeps the frame in Framework and hooks the workflow's Aborted event to the
 * inherited HandleAbort. CleanUp undoes these steps and then calls StopWaiting.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A class that can monitor the progress of external 
    /// processes run through a Workflow object that has
    /// been configured with the 
    /// appropriate Executable packages.
    /// </summary>
    internal class ExecutableUI : PackageUI
    {
        internal ExecutableUI(MethodInvoker packageCancelMethod)
            : base(packageCancelMethod)
        {
            Trace.WriteLine("ExecutableUI.ExecutableUI");
        }
        internal override void Initialise(WorkflowBase workflow,
            UIFramework frame)
        {
            Trace.WriteLine("In ExecutableUI.Initialise");
            if (workflow == null)
            {
                throw new ArgumentNullException(nameof(workflow));
            }
            if (frame == null)
            {
                throw new ArgumentNullException(nameof(frame));
            }
            if (frame.IsDisposed)
            {
                throw new ObjectDisposedException(frame.GetType().FullName,
                    "Can't use a disposed frame as an external UI.");
            }
            // A new endless counter is made on each Initialise. Framework is set only after all
            // checks pass, so a call that throws leaves the earlier frame in place.
            frame.InstallCounter(Chainer.Program.Interface.CreateEndlessProgressCounter());
            frame.ProgressText = PLEASE_WAIT;
            Framework = frame;

            workflow.Aborted += HandleAbort;
            Trace.WriteLine("Out ExecutableUI.Initialise");
        }
        internal override void CleanUp(WorkflowBase workflow)
        {
            Trace.WriteLine("In ExecutableUI.CleanUp");
            if (workflow == null)
            {
                throw new ArgumentNullException(nameof(workflow));
            }
            // A frame that was disposed before clean-up is skipped, but the abort handler is still
            // unhooked and waiting is still stopped.
            if (!Framework.IsDisposed)
            {
                Framework.UninstallCounter();
            }
            workflow.Aborted -= HandleAbort;
            Chainer.Program.Interface.StopWaiting();
            Trace.WriteLine("Out ExecutableUI.CleanUp");
        }
        private const string PLEASE_WAIT = "Please wait.";
    }
}
