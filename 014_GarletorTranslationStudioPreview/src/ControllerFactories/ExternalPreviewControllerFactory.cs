/*
 * Returns a new ExternalPreviewController with its default settings on every Create call, through
 * either factory interface it implements.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

using Garletor.TranslationStudio.Preview.UI.Controllers.External;

namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
	internal class ExternalPreviewControllerFactory : IExternalPreviewControllerFactory, IPreviewControllerFactory
	{
		public IAbstractPreviewController Create()
		{
			return new ExternalPreviewController();
		}
	}
}
