// Stand-in for one of the studio platform's modules (not in the repo): the bootstrappers create it in their order; its
// services are not part of this stand-in, so it registers nothing.
using Garletor.Platform.Interfaces.DI;

namespace Garletor.ProjectApi.AutomaticTasks
{
    public class AutomaticTasksModule : IModule
    {
        public void Initialize(IContainer container)
        {
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
