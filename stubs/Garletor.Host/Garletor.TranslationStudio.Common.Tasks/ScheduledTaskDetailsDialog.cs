// Stand-in for the studio's task details dialog. A plain stand-in: it writes the task's details to the console.
using System;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
    public class ScheduledTaskDetailsDialog : IDisposable
    {
        public ICommand OpenTaskInLC { get; set; }

        public IScheduledTask ScheduledTask { get; set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            Console.WriteLine(ScheduledTask.Name + ": " + ScheduledTask.Status + ", created " + ScheduledTask.CreatedAt + " by " + ScheduledTask.CreatedBy);
            return DialogResult.OK;
        }

        public void Dispose()
        {
        }
    }
}
