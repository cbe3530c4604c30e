using System;
using Drarovex.Common;

namespace Drarovex.Chainer
{
    /// <summary>
    /// How a step ended: its result, and the direction the workflow goes on in.
    /// </summary>
    internal class StepEndingEventArgs : EventArgs
    {
        internal StepEndingEventArgs(WorkflowDirection direction, TaskResult result)
        {
            Direction = direction;
            Result = result ?? throw new ArgumentNullException(nameof(result));
        }

        public WorkflowDirection Direction { get; }

        public TaskResult Result { get; }

        public override string ToString()
        {
            return $"{GetType().FullName}: direction {Direction}, result {Result}";
        }
    }
}
