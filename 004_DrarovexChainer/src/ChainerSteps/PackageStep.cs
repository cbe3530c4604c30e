/*
 * Runs one install, removal or repair of a package as a workflow step and reports its result
 * through OnStepEnding. Launch skips the step when its condition is false. Otherwise it
 * initialises the package's UI, runs the operation and cleans the UI up in every case before
 * ending the step moving forwards.
 */
using System;
using System.Diagnostics;
using Drarovex.Common;

namespace Drarovex.Chainer.ChainerSteps
{
    /// <summary>
    /// A step that installs, removes or repairs one package, following it through the package's own UI.
    /// </summary>
    internal class PackageStep : StepBase
    {
        private readonly InstallerPackage package;
        private readonly Task.TaskOperation operation;

        internal PackageStep(InstallerPackage stepPackage, Task.TaskOperation taskOperation)
        {
            package = stepPackage ?? throw new ArgumentNullException(nameof(stepPackage));
            operation = taskOperation;
        }

        /// <summary>
        /// The verb's first letter is upper-cased, so the verb "install" and a package named
        /// "Tools" give "Install Tools".
        /// </summary>
        public override string Description =>
            !string.IsNullOrEmpty(stepDescription) ? stepDescription
                : $"{Char.ToUpper(TaskOperationNames.Verb(operation)[0])}{TaskOperationNames.Verb(operation).Substring(1)} {package.Name}";

        internal override void Launch(WorkflowBase workflow, WorkflowDirection previousDirection)
        {
            Trace.WriteLine("In PackageStep.Launch");
            if (Condition != null && !Condition.Evaluate())
            {
                // A skipped step keeps the direction it arrived with, so a workflow moving
                // backwards passes through without turning around.
                OnStepEnding(new StepEndingEventArgs(previousDirection, TaskResult.Skip));
                return;
            }
            TaskResult result;
            package.UI.Initialise(workflow, workflow.Framework);
            try
            {
                switch (operation)
                {
                    case Task.TaskOperation.Removal:
                        package.Remove();
                        break;
                    case Task.TaskOperation.Repair:
                        package.Repair();
                        break;
                    // Any operation other than Removal or Repair installs the package.
                    default:
                        package.Install();
                        break;
                }
                result = package.Result;
            }
            catch (Exception e)
            {
                Program.Logger.Log.Error(e.ToString());
                // The exception is logged and wrapped as an error result, so the step still ends
                // and the workflow receives the failure instead of the exception.
                result = new TaskResult(new Error(e));
            }
            finally
            {
                package.UI.CleanUp(workflow);
            }
            Trace.WriteLine("Out PackageStep.Launch");
            // The step always ends moving forwards, whatever result the package reported or the
            // catch produced.
            OnStepEnding(new StepEndingEventArgs(WorkflowDirection.Forwards, result));
        }

        public override string ToString()
        {
            return base.ToString() + Environment.NewLine + package;
        }
    }
}
