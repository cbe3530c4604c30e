using System;
using System.Diagnostics;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer
{
    /// <summary>
    /// Base class for classes that run + monitor package progress.
    /// </summary>
    /// <remarks>
    /// As such classes need to both power a progress counter and handle a cancellation
    /// request, and as they share a similar lifetime, they are 
    /// combined into a single class.
    /// </remarks>
    internal abstract class PackageUI
    {
        /// <summary>
        /// The cancel delegate is required because HandleAbort calls it without a null check.
        /// </summary>
        internal PackageUI(MethodInvoker packageCancelMethod)
        {
            Trace.WriteLine("ChainerUI.ChainerUI");
            if (packageCancelMethod == null)
            {
                throw new ArgumentNullException(nameof(packageCancelMethod));
            }
            cancelMethod = packageCancelMethod;
        }
        internal abstract void Initialise(WorkflowBase workflow,
            UIFramework frame);
        protected UIFramework Framework { get; set; }
        /// <summary>
        /// Runs when the workflow raises Aborted. Framework must already have been set by
        /// Initialise, otherwise it throws.
        /// </summary>
        protected virtual void HandleAbort(object sender, EventArgs cancelEvent)
        {
            Trace.WriteLine("In ChainerUI.HandleAbort");
            if (Framework == null)
            {
                throw new InvalidOperationException(
                    "The Framework member has not yet been set.");
            }
            Framework.StatusText = STOPPING;
            Framework.ProgressText = "";
            // The waiting state started here is ended by StopWaiting in CleanUp.
            Chainer.Program.Interface.StartWaiting();
            // The status text is updated before cancelling so the user sees feedback while the
            // package stops.
            cancelMethod();
            Trace.WriteLine("Out ChainerUI.HandleAbort");
        }
        internal abstract void CleanUp(WorkflowBase workflow);
        private readonly MethodInvoker cancelMethod;
        private const string STOPPING = "Stopping. Please wait.";
    }
}
