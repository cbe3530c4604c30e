using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Drarovex.Common;

namespace Drarovex.Chainer
{
    /// <summary>
    /// One task of a suite (install, remove or repair): its workflows, run one after the other in the chainer's
    /// window until one is cancelled or fails.
    /// </summary>
    internal class Task
    {
        internal enum TaskOperation
        {
            Installation,
            Removal,
            Repair,
            RemoveOrRepair
        }

        private readonly IList<WorkflowBase> workflows;
        private int nextWorkflow;
        private WorkflowBase current;
        private ApplicationContext loop;

        internal Task(TaskOperation operation, IList<WorkflowBase> taskWorkflows)
        {
            Operation = operation;
            workflows = taskWorkflows ?? throw new ArgumentNullException(nameof(taskWorkflows));
        }

        public TaskOperation Operation { get; }

        /// <summary>
        /// The outcome: the first cancelled or failed workflow's result, else success (needing a reboot if any step
        /// did).
        /// </summary>
        public TaskResult Result { get; private set; } = new TaskResult(TaskResultTypes.None);

        /// <summary>
        /// Runs the workflows in the chainer's window, shown from the Progress level up and hidden below it. The suite
        /// is registered for package tracking before an install or repair, and deregistered after a removal.
        /// </summary>
        internal void Perform(Suite suite)
        {
            Trace.WriteLine("In Task.Perform");
            Program.Logger.Log.Info($"Performing the {TaskOperationNames.Verb(Operation)} task of '{suite.Name}'.");
            if (Operation != TaskOperation.Removal)
            {
                if (Program.Tracker.SuiteVersionRegistered() == null)
                {
                    Program.Tracker.RegisterSuite();
                }
                else if (!Program.Tracker.IsSuiteSame())
                {
                    Program.Tracker.UpdateSuiteVersion();
                }
            }

            Result = TaskResult.Success;
            nextWorkflow = 0;
            using (var frame = new DefaultUIFrameworkForm())
            using (var starter = new System.Windows.Forms.Timer { Interval = 1 })
            {
                frame.TitleText = suite.Name;
                frame.FrameClosing += HandleFrameClosing;
                loop = new ApplicationContext();
                ThreadExceptionEventHandler failure = (sender, e) => Finish(new TaskResult(new Error(e.Exception)), e.Exception.ToString());
                Application.ThreadException += failure;
                starter.Tick += (sender, e) =>
                {
                    starter.Stop();
                    RunNextWorkflow(frame);
                };
                if (Program.Interface.Level >= UserInterfaceLevel.Progress)
                {
                    frame.Show();
                }
                starter.Start();
                Application.Run(loop);
                Application.ThreadException -= failure;
            }

            if (Operation == TaskOperation.Removal && !Result.Cancelled && Result.TaskError.IsEmpty)
            {
                Program.Tracker.DeregisterSuite();
            }
            Program.Logger.Log.Info($"Task result: {Result}");
            Trace.WriteLine("Out Task.Perform");
        }

        public override string ToString()
        {
            return $"{GetType().FullName}: {Operation}, {workflows.Count} workflows, result {Result}";
        }

        private void RunNextWorkflow(DefaultUIFrameworkForm frame)
        {
            if (nextWorkflow == workflows.Count)
            {
                loop.ExitThread();
                return;
            }
            current = workflows[nextWorkflow++];
            current.Framework = frame;
            EventHandler finished = null;
            finished = (sender, e) =>
            {
                current.Finished -= finished;
                var result = current.Result;
                if (result.Cancelled || !result.TaskError.IsEmpty)
                {
                    Finish(result, $"Workflow ended: {result}");
                    return;
                }
                Result = new TaskResult(TaskResultTypes.Ok, Result.RebootIsRequired || result.RebootIsRequired);
                RunNextWorkflow(frame);
            };
            current.Finished += finished;
            current.Start();
        }

        private void Finish(TaskResult result, string report)
        {
            Program.Logger.Log.Error(report);
            Result = result;
            loop.ExitThread();
        }

        // Closing the window or its cancel button aborts the running workflow.
        private void HandleFrameClosing(object sender, EventArgs e)
        {
            Program.Logger.Log.Info("The user asked to stop.");
            current?.Abort();
        }
    }
}
