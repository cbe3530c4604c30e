using System;
using Drarovex.Common;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A step of a workflow. Launch starts it; it ends, at once or later, by raising StepEnding through OnStepEnding.
    /// A step whose Condition is false ends at once as skipped.
    /// </summary>
    internal abstract class StepBase : IStep
    {
        /// <summary>
        /// The description given in the suite, if any.
        /// </summary>
        protected string stepDescription;

        internal event EventHandler<StepEndingEventArgs> StepEnding;

        /// <summary>
        /// Null means the step always runs.
        /// </summary>
        public Expression<bool> Condition { get; set; }

        public abstract string Description { get; }

        public bool ShowInProgress { get; set; } = true;

        internal string StepDescription
        {
            set => stepDescription = value;
        }

        internal abstract void Launch(WorkflowBase workflow, WorkflowDirection previousDirection);

        protected void OnStepEnding(StepEndingEventArgs endEvent)
        {
            StepEnding?.Invoke(this, endEvent);
        }

        public override string ToString()
        {
            return $"{GetType().FullName}: {Description}, condition: {(Condition == null ? "none" : Condition.ToString())}";
        }
    }
}
