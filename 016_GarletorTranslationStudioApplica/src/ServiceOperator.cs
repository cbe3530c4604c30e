/*
 * When RegisterServices is called, it resolves the project management and projects view services
 * from the container and registers each with the given service context, so the context exposes the
 * container's instances, including the singleton IProjectManagementService.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Application
{
	internal class ServiceOperator : IServiceOperator
	{
		private readonly IContainer _container;

		public ServiceOperator(IContainer container)
		{
			_container = container;
		}
		
		public void RegisterServices(IServiceContext serviceContext)
		{
			var projectManagement = _container.GetInstance<IProjectManagementService>();
			serviceContext.RegisterService(projectManagement);

			var projectView = _container.GetInstance<IProjectsViewService>();
			serviceContext.RegisterService(projectView);
		}
	}
}
