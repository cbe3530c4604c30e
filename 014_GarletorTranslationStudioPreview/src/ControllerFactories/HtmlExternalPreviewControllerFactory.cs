/*
 * Builds a new HtmlExternalPreviewController on every Create call; that controller launches a copy
 * of the preview file with ".html" appended to its name.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

using Garletor.TranslationStudio.Preview.UI.Controllers.External;

namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
	internal class HtmlExternalPreviewControllerFactory : IHtmlExternalPreviewControllerFactory, IPreviewControllerFactory
	{
		public IAbstractPreviewController Create()
		{
			return new HtmlExternalPreviewController();
		}
	}
}
