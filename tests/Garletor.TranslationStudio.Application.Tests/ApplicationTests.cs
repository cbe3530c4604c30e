using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Licensing;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.TranslationStudio.Application.DI;
using StudioHost;
using Xunit;

namespace Garletor.TranslationStudio.Application.Tests
{
    // The API start and the studio's start set the plug-in manager's container (static): not side by side.
    [Collection("Studio")]
    public class ApplicationTests
    {
        [Fact]
        public void ApiStartRegistersTheMinimumTypesAndReleaseHandsTheLicenceBack()
        {
            // As StudioHost's api-start: the plug-ins are loaded before the API start, so its registry holds them.
            Studio.LoadPlugins();
            var bootstrapper = new ApiBootstrapper();
            var pluginContainer = bootstrapper.RegisterMinimumApiFunctionalityTypes();

            var container = StudioPluginManager.Container;
            var license = (StudioLicense)container.GetInstance<IStudioLicense>();
            Assert.Same(container.GetInstance<IPluginContainer>(), pluginContainer);
            Assert.Same(container.GetInstance<IPluginRegistry>(), StudioPluginManager.PluginRegistry);
            Assert.True(license.Initialized);
            Assert.Contains(StudioPluginManager.PluginRegistry.Plugins, p => p.Id.Equals(new PluginId("DorneRix.Provider")));

            bootstrapper.ReleaseResources();
            Assert.False(license.Initialized);
        }

        [Fact]
        public void RequiredPlugInsCannotBeTurnedOffAndOnlyPlugInsOfTheRegistryCanBeTurnedOn()
        {
            // The studio loads the AI provider plug-in; the registry holds it by its extensions.
            Studio.Start();
            var handler = new TranslationStudioProductPluginStateHandler(new TranslationStudioProduct());
            var required = new Plugin(new PluginId("Garletor.TranslationStudio.Editor"));
            var optional = new Plugin(new PluginId("Garletor.TranslationStudio.Plugins.CommunityInside"));
            var thirdParty = Assert.Single(StudioPluginManager.PluginRegistry.Plugins, p => p.Id.Equals(new PluginId("DorneRix.Provider")));

            Assert.False(handler.CanDisable(required));
            Assert.True(handler.CanDisable(optional));
            Assert.True(handler.CanDisable(thirdParty));
            Assert.True(handler.CanEnable(thirdParty));
            Assert.False(handler.CanEnable(optional));
        }
    }
}
