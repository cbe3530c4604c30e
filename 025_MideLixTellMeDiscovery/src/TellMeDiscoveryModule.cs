/*
 * Registers the discovery action and its metadata into the container's action and metadata
 * collections during Initialize; the other two module hooks do nothing.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;

namespace MideLix.TellMe.Discovery
{
    [ExcludeFromCodeCoverage]
    public class TellMeDiscoveryModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.AppendCollection<IAction, TellMeDataDiscoveryAction>();
            container.AppendCollection<IActionMetaData, TellMeDataDiscroveryActionInfo>();
        }

        public void MinimumAPIFunctionality(IContainer container) {}

        public void StartServices(IContainer container) {}
    }
}
