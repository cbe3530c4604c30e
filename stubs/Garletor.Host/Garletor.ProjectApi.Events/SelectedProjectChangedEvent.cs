// Stand-in for the studio platform's event for a new project selection.
using System.Collections.Generic;

namespace Garletor.ProjectApi.Events
{
    public class SelectedProjectChangedEvent
    {
        public SelectedProjectChangedEvent(List<IProject> selectedProjects)
        {
            SelectedProjects = selectedProjects;
        }

        public List<IProject> SelectedProjects { get; }
    }
}
