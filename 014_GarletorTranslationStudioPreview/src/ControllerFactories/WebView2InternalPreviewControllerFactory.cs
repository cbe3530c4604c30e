/*
 * Returns a new WebView2InternalPreviewController on every Create call, through both the WebView2
 * internal factory interface and the shared IPreviewControllerFactory contract.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

using Garletor.TranslationStudio.Preview.UI.Controllers.Internal;

namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
	internal class WebView2InternalPreviewControllerFactory : IWebView2InternalPreviewControllerFactory, IPreviewControllerFactory
    {
        public IAbstractPreviewController Create()
        {
            return new WebView2InternalPreviewController();
        }
    }
}
