/*
 * Turns installer messages relayed by an ExternalUIHandler into a bounded progress bar, status
 * text and message dialogs. The constructor subscribes to the handler's events once. Initialise
 * installs the counter in the frame, hooks the workflow's abort and attaches the handler to the
 * frame's window; CleanUp detaches the handler before it removes the counter. Between those calls,
 * reset and action records rewrite the progress fields below, and data and report records read
 * them.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A class that can monitor the progress of one or more 
    /// MSI packages that are run a Workflow object that has
    /// been configured with the 
    /// appropriate MSI packages.
    /// </summary>
    internal class MSIUI : PackageUI
    {
        /// <summary>
        /// Combines the base state, direction and increment settings with the handler's and the
        /// counter's own text. Trim drops the final line break.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine(this.GetType().FullName + ":");
            s.AppendLine("Base: " + base.ToString());
            s.AppendLine("Wait for script ? " + (waitingForScript ? "yes" : "no"));
            s.AppendLine("Direction: " + (progressIsForward ? "Forwards" : "Backwards"));
            s.AppendLine("Step on ActionData ? " + (incrementOnActionData ? "yes" : "no"));
            s.AppendLine("Increment size: " + incrementMagnitude.ToString());
            s.AppendLine(externalUI.ToString());
            s.AppendLine(progressControl.ToString());
            return s.ToString().Trim();
        }
        /// <summary>
        /// Fifteen events are subscribed. ResolveSource, LanguageChange, ShowCancel, FilesInUse,
        /// RMFilesInUse and Info are not, so those messages are answered with Unhandled (0).
        /// </summary>
        internal MSIUI(MethodInvoker packageCancelMethod)
            : base(packageCancelMethod)
        {
            Trace.WriteLine("In MSIUI.MSIUI");
            externalUI.Initialise += Initialise;
            externalUI.Terminate += Terminate;
            externalUI.ActionStart += ActionStart;
            externalUI.ActionData += ActionData;
            externalUI.ProgressReset += ProgressReset;
            externalUI.ProgressAction += ProgressAction;
            externalUI.ProgressReport += ProgressReport;
            externalUI.ProgressAddition += ProgressAddition;
            externalUI.CaptionChange += CaptionChange;
            externalUI.User += User;
            externalUI.Warning += Warning;
            externalUI.Error += Error;
            externalUI.FatalExit += FatalExit;
            externalUI.OutOfDiskSpace += OutOfDiskSpace;
            externalUI.ShowDialog += ShowDialog;
            Trace.WriteLine("Out MSIUI.MSIUI");
        }
        internal override void Initialise(WorkflowBase workflow,
            UIFramework frame)
        {
            Trace.WriteLine("In MSIUI.Initialise");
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
            // Framework is set before Attach because, once the callback is installed, the handlers
            // below run and write to Framework.
            frame.InstallCounter(progressControl);
            Framework = frame;

            workflow.Aborted += HandleAbort;
            externalUI.Attach(frame.Window);
            Trace.WriteLine("Out MSIUI.Initialise");
        }
        internal override void CleanUp(WorkflowBase workflow)
        {
            Trace.WriteLine("In MSIUI.CleanUp");
            // Detaching first stops callbacks before the counter is removed. A disposed frame is
            // left alone, but the abort handler is still unhooked.
            externalUI.Detach();
            if (!Framework.IsDisposed)
            {
                Framework.UninstallCounter();
            }
            workflow.Aborted -= HandleAbort;
            Chainer.Program.Interface.StopWaiting();
            Trace.WriteLine("Out MSIUI.CleanUp");
        }
        /// <summary>
        /// Takes effect on the installer's next message, which is then answered with Cancel.
        /// </summary>
        internal void CancelMSI()
        {
            Trace.WriteLine("MSIUI.CancelMSI");
            externalUI.Cancel();
        }
        private void Initialise(object sender, MessageEventArgs ev)
        {
            Trace.WriteLine("MSIUI.Initialise");
            Framework.ProgressText = PREPARING_INSTALLATION;
        }
        private void Terminate(object sender, MessageEventArgs ev)
        {
            Trace.WriteLine("MSIUI.Terminate");
        }
        private void ActionStart(object sender, MessageActionStartEventArgs ev)
        {
            // While a script is being built, the preparing text stays in place because
            // ProgressReset set waitingForScript. After that, each action with a non-empty
            // description replaces the text.
            if (!waitingForScript
                && ev.ActionDescription != "")
            {
                Framework.ProgressText = ev.ActionDescription;
            }
        }
        private void ActionData(object sender, MessageStringEventArgs ev)
        {
            // Steps are taken only after a ProgressAction record has turned them on, and their
            // direction comes from the last reset. Example: a magnitude of 5 going backwards moves
            // the counter by -5.
            if (incrementOnActionData)
            {
                progressControl.Increment(progressIsForward ? incrementMagnitude : -incrementMagnitude);
            }
        }
        private void ProgressReset(object sender, MessageProgressResetEventArgs ev)
        {
            Trace.WriteLine("MSIUI.ProgressReset");
            // A total of zero is skipped as well as a negative one, leaving the earlier maximum,
            // value and direction in place.
            if (ev.TotalTicks <= 0)
            {
                Trace.WriteLine("Event is skipped because TotalTicks has negative value: " + ev.TotalTicks);
                return;
            }
            // Example: TotalTicks 1000 going backwards sets Maximum to 1000 and Value to 1000, so
            // later reports count down towards 0; going forwards starts at 0.
            progressIsForward = ev.IsForward;
            progressControl.Maximum = ev.TotalTicks;
            progressControl.Value = ev.IsForward ? 0 : ev.TotalTicks;
            waitingForScript = ev.IsCreatingScript;
            if (ev.IsCreatingScript)
            {
                Framework.ProgressText = PREPARING_INSTALLATION;
            }
        }
        private void ProgressAction(object sender, MessageProgressActionEventArgs ev)
        {
            // When stepping is turned off, the old magnitude is kept but not used.
            incrementOnActionData = ev.IncrementOnActionData;
            if (ev.IncrementOnActionData)
            {
                incrementMagnitude = ev.TicksPerActionData;
            }
        }
        private void ProgressReport(object sender, MessageProgressReportEventArgs ev)
        {
            // Example: TicksMoved 50 moves the counter by +50 going forwards, or by -50 going
            // backwards.
            progressControl.Increment(progressIsForward ? ev.TicksMoved : -ev.TicksMoved);
        }
        private void ProgressAddition(object sender, MessageProgressAdditionEventArgs ev)
        {
            // Extra ticks enlarge the range only; the current value stays where it was.
            progressControl.Maximum += ev.ExtraTicks;
        }
        private void CaptionChange(object sender, MessageStringEventArgs ev)
        {
            // Not required.
        }
        private void User(object sender, MessageStringEventArgs ev)
        {
            // The dialog result, cast to int, becomes the installer's answer. DialogResult values
            // share the numbering of ExternalUIHandler.CommandID, so Cancel is 2.
            ev.ReturnValue = (int)DisplayMessageDialog(ev,
                UserInterfaceLevel.NonFatalErrors);
            Program.Logger.Log.Info($"MSI package user message: {ev.DisplayString}");
        }
        private void Warning(object sender, MessageStringEventArgs ev)
        {
            ev.ReturnValue = (int)DisplayMessageDialog(ev,
                UserInterfaceLevel.NonFatalErrors);
            Program.Logger.Log.Warn($"MSI package warning: {ev.DisplayString}");
        }
        private void Error(object sender, MessageStringEventArgs ev)
        {
            // Errors and fatal exits are reported at the FatalErrors level, while user messages and
            // warnings use NonFatalErrors.
            ev.ReturnValue = (int)DisplayMessageDialog(ev,
                UserInterfaceLevel.FatalErrors);
            Program.Logger.Log.Fatal($"MSI package error: {ev.DisplayString}");
        }
        private void FatalExit(object sender, MessageStringEventArgs ev)
        {
            ev.ReturnValue = (int)DisplayMessageDialog(ev,
                UserInterfaceLevel.FatalErrors);
            Program.Logger.Log.Fatal($"MSI package fatal error: {ev.DisplayString}");
        }
        private void OutOfDiskSpace(object sender, MessageStringEventArgs ev)
        {
            // Unlike errors, disk space messages are shown at UserInterfaceLevel.All, yet they are
            // logged as fatal.
            ev.ReturnValue = (int)DisplayMessageDialog(ev,
                UserInterfaceLevel.All);
            Program.Logger.Log.Fatal($"MSI package diskspace error: {ev.DisplayString}");
        }
        /// <summary>
        /// Subscribed but empty, so ShowDialog messages are answered with ReturnValue's default of
        /// 1.
        /// </summary>
        private void ShowDialog(object sender, MessageStringEventArgs ev)
        {
        }
        /// <summary>
        /// The buttons, icon and default button come from the low flag bits of the message type,
        /// decoded in MessageEventArgs.
        /// </summary>
        private DialogResult DisplayMessageDialog(MessageStringEventArgs ev,
            UserInterfaceLevel messageLevel)
        {
            return Chainer.Program.Interface.ReportAtLevel(messageLevel,
                ev.DisplayString,
                ev.Buttons,
                ev.Icon,
                ev.DefaultButton);
        }
        /// <summary>
        /// Set from the last reset; while it is true, ActionStart leaves the progress text alone.
        /// </summary>
        private bool waitingForScript;
        private bool incrementOnActionData;
        /// <summary>
        /// Ticks per ActionData message, taken from the last ProgressAction that turned stepping
        /// on.
        /// </summary>
        private int incrementMagnitude;
        private readonly ExternalUIHandler externalUI = new ExternalUIHandler();
        /// <summary>
        /// Created once per instance and installed into the frame by each Initialise.
        /// </summary>
        private readonly ProgressCounter progressControl = Chainer.Program.Interface.CreateBoundedProgressCounter();
        private bool progressIsForward = true;
        private const string PREPARING_INSTALLATION = "Please wait. Preparing installation.";
    }
}
