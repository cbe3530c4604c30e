/*
 * Returns a new WebView2SideBySidePreviewController on every Create call, through both the
 * WebView2 side-by-side factory interface and the shared IPreviewControllerFactory contract.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

using Garletor.TranslationStudio.Preview.UI.Controllers.Internal;

namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
	internal class WebView2SideBySidePreviewControllerFactory : IWebView2SideBySidePreviewControllerFactory, IPreviewControllerFactory
    {
        public IAbstractPreviewController Create()
        {
            return new WebView2SideBySidePreviewController();
        }
    }
}
