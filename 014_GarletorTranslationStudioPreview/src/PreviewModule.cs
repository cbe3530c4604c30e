/*
 * Registers the preview services and factories as singletons in the container, then fills the
 * preview registry when services start. The registry depends on IPreviewMapper, and that depends
 * on all five controller factories, so every registration below must be in place before
 * StartServices resolves IPreviewRegistry.
 */
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Preview.UI.ControllerFactories;
using Garletor.TranslationStudio.Preview.UI.Services;

namespace Garletor.TranslationStudio.Preview.UI
{
    public class PreviewModule : IModule
    {
        public void Initialize(IContainer container)
        {
            RegisterCommonClasses(container);
        }

        /// <summary>
        /// Registers the same classes as Initialize, so both start-up paths can resolve the
        /// registry.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
            RegisterCommonClasses(container);
        }

        public void StartServices(IContainer container)
        {
            // Because the registry is a singleton, its ID table is filled once and then reused for
            // every later BuildPreview call.
            var previewRegistry = container.GetInstance<IPreviewRegistry>();
            previewRegistry.Initialize();
        }

        private void RegisterCommonClasses(IContainer container)
        {
            container.Register<IPreviewRegistry, PreviewRegistry>(Lifestyle.Singleton);
            container.Register<IPreviewMapper, DefaultStudioPreviews>(Lifestyle.Singleton);
            container.Register<IWebView2InternalPreviewControllerFactory, WebView2InternalPreviewControllerFactory>(
                Lifestyle.Singleton);
            container.Register<IWebView2SideBySidePreviewControllerFactory, WebView2SideBySidePreviewControllerFactory>(
                Lifestyle.Singleton);
            container.Register<IExternalPreviewControllerFactory, ExternalPreviewControllerFactory>(Lifestyle.Singleton);
            container.Register<IExternalDdePreviewControllerFactory, ExternalDdePreviewControllerFactory>(
                Lifestyle.Singleton);
            container.Register<IHtmlExternalPreviewControllerFactory, HtmlExternalPreviewControllerFactory>(
                Lifestyle.Singleton);
        }
    }
}
