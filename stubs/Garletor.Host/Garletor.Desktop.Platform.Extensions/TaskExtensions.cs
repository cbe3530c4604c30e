// Stand-in for the studio platform's task extensions: Forget() lets a task run on unawaited without its failure going unobserved.
using System.Threading.Tasks;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class TaskExtensions
    {
        public static void Forget(this Task task)
        {
            task.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
