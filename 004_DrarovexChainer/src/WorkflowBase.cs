using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Drarovex.Chainer.Customisation;
using Drarovex.Common;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A run of steps shown in the chainer's window. Each step goes on to the next or, when it ends going backwards,
    /// to the one before; the workflow ends after its last step, or at the first step that is cancelled or fails.
    /// This plain workflow shows data-collection pages.
    /// </summary>
    internal class WorkflowBase : IWorkflow
    {
        private readonly IList<StepBase> steps;
        private int current = -1;
        private bool rebootRequired;

        internal WorkflowBase(IList<StepBase> workflowSteps)
        {
            steps = workflowSteps ?? throw new ArgumentNullException(nameof(workflowSteps));
            foreach (var step in steps)
            {
                step.StepEnding += HandleStepEnding;
            }
        }

        /// <summary>
        /// Raised when the user stops the workflow; the running step cancels itself.
        /// </summary>
        public event EventHandler Aborted;

        internal event EventHandler Finished;

        public UIFramework Framework { get; set; }

        public bool UserAborted { get; private set; }

        /// <summary>
        /// After each step: Ok or Skipped for a step that went well, else the step's own result.
        /// </summary>
        public TaskResult Result { get; private set; } = new TaskResult(TaskResultTypes.None);

        public int NumberOfSteps => steps.Count;

        public int StepNumber => current + 1;

        public int NumberOfShownSteps => steps.Count(s => s.ShowInProgress);

        public int ShownStepNumber => steps.Take(current + 1).Count(s => s.ShowInProgress);

        internal void Start()
        {
            Trace.WriteLine("In WorkflowBase.Start");
            current = -1;
            UserAborted = false;
            rebootRequired = false;
            Result = TaskResult.Success;
            ShowUI();
            Framework.BeforeWorkflow(this, steps.Cast<IStep>().ToList(), Program.Interface.Level);
            Launch(0, WorkflowDirection.Forwards);
            Trace.WriteLine("Out WorkflowBase.Start");
        }

        internal void Abort()
        {
            UserAborted = true;
            Aborted?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return $"{GetType().FullName}: step {StepNumber} of {NumberOfSteps}, result {Result}, aborted {UserAborted}";
        }

        protected virtual void ShowUI()
        {
            Framework.ShowCollectorUI();
        }

        private void Launch(int index, WorkflowDirection direction)
        {
            if (index >= steps.Count)
            {
                Result = new TaskResult(Result.Outcome, rebootRequired);
                Finished?.Invoke(this, EventArgs.Empty);
                return;
            }
            current = index;
            var step = steps[index];
            Program.Logger.Log.Info($"Step {StepNumber} of {NumberOfSteps}: {step.Description}");
            Framework.BeforeStep(this, step);
            try
            {
                step.Launch(this, direction);
            }
            catch (Exception e)
            {
                Program.Logger.Log.Error(e.ToString());
                if (current == index)
                {
                    HandleStepEnding(step, new StepEndingEventArgs(direction, new TaskResult(new Error(e))));
                }
            }
        }

        private void HandleStepEnding(object sender, StepEndingEventArgs endEvent)
        {
            var step = (StepBase)sender;
            var result = endEvent.Result;
            Program.Logger.Log.Info($"Step ended: {step.Description}: {result}");
            rebootRequired |= result.RebootIsRequired;
            var failed = result.Cancelled || !result.TaskError.IsEmpty;
            if (UserAborted && !failed)
            {
                result = TaskResult.Cancel;
                failed = true;
            }
            Result = failed ? result : result.Outcome == TaskResultTypes.Skipped ? TaskResult.Skip : TaskResult.Success;
            Framework.AfterStep(this, step);
            if (failed)
            {
                Finished?.Invoke(this, EventArgs.Empty);
                return;
            }
            // Going back from the first step shows it again, going forwards.
            if (endEvent.Direction == WorkflowDirection.Backwards && current > 0)
            {
                Launch(current - 1, WorkflowDirection.Backwards);
            }
            else
            {
                Launch(endEvent.Direction == WorkflowDirection.Backwards ? current : current + 1, WorkflowDirection.Forwards);
            }
        }
    }
}
