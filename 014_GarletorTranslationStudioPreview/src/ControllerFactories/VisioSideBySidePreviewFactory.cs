/*
 * Creates a new VisioSideBySidePreviewController on every Create call; unlike the other factories
 * here, it implements only IPreviewControllerFactory.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

using Garletor.TranslationStudio.Preview.UI.Controllers.Internal;

namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    internal class VisioSideBySidePreviewFactory : IPreviewControllerFactory
    {
        public IAbstractPreviewController Create()
        {
            return new VisioSideBySidePreviewController();
        }
    }
}
