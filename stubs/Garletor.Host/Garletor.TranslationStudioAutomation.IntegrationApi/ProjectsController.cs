// Stand-in for the studio's projects controller: the project open in the studio (none until the host sets one).
using Garletor.ProjectAutomation.FileBased;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    public class ProjectsController
    {
        public FileBasedProject CurrentProject { get; set; }
    }
}
