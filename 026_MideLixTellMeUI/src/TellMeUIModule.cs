/*
 * Registers the TellMe UI with the dependency container: two command-bar actions appended to the
 * IAction collection, every IActionMetaData implementation in this assembly, and
 * TellMeProviderBuilder as the plugin loader.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using MideLix.TellMe.UI.Actions;
using MideLix.TellMe.UI.Search.Implementation;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI
{
    [ExcludeFromCodeCoverage]
    public class TellMeUIModule : global::Garletor.Platform.Interfaces.DI.IModule
    {
        public void Initialize(IContainer container)
        {
            container.AppendCollection<global::Garletor.Desktop.Platform.CommandBars.IAction, TellMeCommandBarAction>();
            container.AppendCollection<global::Garletor.Desktop.Platform.CommandBars.IAction, TellMeMarginPlaceholderAction>();
            container.RegisterAll<IActionMetaData>(typeof(TellMeUIModule).Assembly);
            container.Register<ITellMePluginLoader, TellMeProviderBuilder>();
        }

        /// <summary>
        /// Nothing runs at this stage or at service start; all setup happens in Initialize.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
