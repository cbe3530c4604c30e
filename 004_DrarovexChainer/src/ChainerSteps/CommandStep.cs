using System;
using System.Diagnostics;
using System.Windows.Forms;
using Drarovex.Common;

namespace Drarovex.Chainer.ChainerSteps
{
    /// <summary>
    /// A step that runs an external command line; its success and cancellation are judged by the command's
    /// expressions over the process result. The window stays responsive while the command runs; a stop asked for
    /// meanwhile ends the step as cancelled once the command has finished.
    /// </summary>
    internal class CommandStep : StepBase
    {
        private readonly Command command;
        private bool cancelled;

        internal CommandStep(Command stepCommand)
        {
            command = stepCommand ?? throw new ArgumentNullException(nameof(stepCommand));
        }

        public override string Description => !string.IsNullOrEmpty(stepDescription) ? stepDescription : "Run a command";

        internal override void Launch(WorkflowBase workflow, WorkflowDirection previousDirection)
        {
            Trace.WriteLine("In CommandStep.Launch");
            if (Condition != null && !Condition.Evaluate())
            {
                OnStepEnding(new StepEndingEventArgs(previousDirection, TaskResult.Skip));
                return;
            }
            cancelled = false;
            var ui = new ExecutableUI(() => cancelled = true);
            ui.Initialise(workflow, workflow.Framework);
            try
            {
                command.PeriodicCallBack = (sender, e) => Application.DoEvents();
                command.Run();
            }
            finally
            {
                ui.CleanUp(workflow);
            }
            Program.Logger.Log.Info(command.ToString());
            var result = cancelled && command.Result.TaskError.IsEmpty ? TaskResult.Cancel : command.Result;
            Trace.WriteLine("Out CommandStep.Launch");
            OnStepEnding(new StepEndingEventArgs(WorkflowDirection.Forwards, result));
        }

        public override string ToString()
        {
            return base.ToString() + Environment.NewLine + command;
        }
    }
}
