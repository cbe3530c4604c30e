using Garletor.FileTypeSupport.Framework.IntegrationApi;

using Garletor.TranslationStudio.Preview.UI.Controllers.External;

namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    internal class ExternalDdePreviewControllerFactory : IExternalDdePreviewControllerFactory, IPreviewControllerFactory
    {
        public IAbstractPreviewController Create()
        {
            // Each call returns a new controller, so no state is shared between previews.
            return new ExternalPreviewController
            {
                Args = "/x" //Adds the /X switch to MS Office Document open command to override to DDE communication.
            };
        }
    }
}
