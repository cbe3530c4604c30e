/*
 * Declares a disposable Gantt chart view model for a project, which declares Dispose again.
 */
using System.Runtime.CompilerServices;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public interface IProjectGanttChartViewModel : System.IDisposable
    {
        void Dispose();
    }
}
