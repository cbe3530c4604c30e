using System.Collections.Generic;

namespace Drarovex.Chainer.Workflows
{
    /// <summary>
    /// The workflow that changes the system (packages and commands): the window lists its steps with their progress.
    /// </summary>
    internal class SystemAlterationWorkflow : WorkflowBase
    {
        internal SystemAlterationWorkflow(IList<StepBase> workflowSteps) : base(workflowSteps)
        {
        }

        protected override void ShowUI()
        {
            Framework.ShowSystemAlterationUI();
        }
    }
}
