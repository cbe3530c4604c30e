/*
 * Checks two things a started studio container provides. The first is the settings pages of the
 * Filters.UI assembly. The second is the project services that the service operator copies into a
 * ServiceContext.
 */
using System.Linq;
using Filters.UI.Common.Shared;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using StudioHost;
using Xunit;

namespace Garletor.TranslationStudio.Application.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so these never start the studio
    /// alongside the other "Studio" tests.
    /// </summary>
    [Collection("Studio")]
    public class ApplicationModuleTests
    {
        [Fact]
        public void StudioStartRegistersTheSettingsPagesOfTheFiltersUIAssemblyBesideIt()
        {
            var pages = Studio.Start().GetAllInstancesFor<IFilterSettingsPage>().ToList();

            // Pages are matched by the simple name of their assembly, so any Filters.UI page
            // registered is enough.
            Assert.Contains(pages, page => page.GetType().Assembly.GetName().Name == "Filters.UI");
        }

        [Fact]
        public void ServiceOperatorPutsTheProjectServicesIntoTheServiceContext()
        {
            var container = Studio.Start();
            var context = new ServiceContext();

            container.GetInstance<IServiceOperator>().RegisterServices(context);

            Assert.True(context.TryGetService<IProjectManagementService>(out var projects));
            // Assert.Same requires the context to hold the container's own instances, not new
            // ones.
            Assert.Same(container.GetInstance<IProjectManagementService>(), projects);
            Assert.True(context.TryGetService<IProjectsViewService>(out var view));
            Assert.Same(container.GetInstance<IProjectsViewService>(), view);
        }
    }
}
