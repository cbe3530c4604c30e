// Stand-in for the common library's TaskResult: the outcome of a task, step or package operation.
using System;

namespace Drarovex.Common
{
    /// <summary>
    /// Holds an outcome, a reboot flag and an error; the Error constructor sets the Error outcome,
    /// and Succeeded counts Succeeded, Ok and Ignorable.
    /// </summary>
    public class TaskResult
    {
        public static readonly TaskResult Success = new TaskResult(TaskResultTypes.Ok);
        public static readonly TaskResult Cancel = new TaskResult(TaskResultTypes.Cancelled);
        public static readonly TaskResult Skip = new TaskResult(TaskResultTypes.Skipped);

        public TaskResult(TaskResultTypes outcome) : this(outcome, false)
        {
        }

        public TaskResult(TaskResultTypes outcome, bool rebootRequired)
        {
            Outcome = outcome;
            RebootIsRequired = rebootRequired;
        }

        public TaskResult(Error error)
        {
            TaskError = error ?? throw new ArgumentNullException(nameof(error));
            Outcome = TaskResultTypes.Error;
        }

        public TaskResultTypes Outcome { get; set; }

        public bool RebootIsRequired { get; }

        /// <summary>The error of a failed result; an empty error otherwise.</summary>
        public Error TaskError { get; } = Error.None;

        public bool Succeeded =>
            Outcome == TaskResultTypes.Succeeded || Outcome == TaskResultTypes.Ok || Outcome == TaskResultTypes.Ignorable;

        public bool Cancelled => Outcome == TaskResultTypes.Cancelled;

        public override string ToString() =>
            Outcome + (RebootIsRequired ? " (reboot required)" : "") + (TaskError.IsEmpty ? "" : ": " + TaskError);
    }
}
