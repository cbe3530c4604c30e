/*
 * Supplies the table that maps preview IDs, as named by file types, to the factory that builds
 * their controller. Several IDs share one factory. Ten IDs go to the embedded WebView2 factory,
 * six to the side-by-side factory, one to the Visio side-by-side factory and four to the three
 * external-application factories. PreviewRegistry reads this table once during initialization and
 * copies it into its own lookup.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Garletor.TranslationStudio.Preview.UI.ControllerFactories;

namespace Garletor.TranslationStudio.Preview.UI.Services
{
    [ExcludeFromCodeCoverage]
    internal class DefaultStudioPreviews : IPreviewMapper
    {
        /// <summary>
        /// The five factories are injected by the container. PreviewModule registers each as a
        /// singleton, so every ID that maps to the same field shares one factory instance.
        /// </summary>
        private readonly IWebView2InternalPreviewControllerFactory _controlPreviewFactory;
        private readonly IWebView2SideBySidePreviewControllerFactory _controlSideBySidePreviewFactory;
        private readonly IExternalPreviewControllerFactory _applicationGenericPreviewFactory;
        private readonly IExternalDdePreviewControllerFactory _applicationDdePreviewFactory;
        private readonly IHtmlExternalPreviewControllerFactory _applicationHtmlPreviewFactory;

        public DefaultStudioPreviews(IWebView2InternalPreviewControllerFactory controlPreviewFactory,
            IWebView2SideBySidePreviewControllerFactory controlSideBySidePreviewFactory,
            IExternalPreviewControllerFactory applicationGenericPreviewFactory,
            IExternalDdePreviewControllerFactory applicationDdePreviewFactory,
            IHtmlExternalPreviewControllerFactory applicationHtmlPreviewFactory)
        {
            _controlPreviewFactory = controlPreviewFactory;
            _controlSideBySidePreviewFactory = controlSideBySidePreviewFactory;
            _applicationGenericPreviewFactory = applicationGenericPreviewFactory;
            _applicationDdePreviewFactory = applicationDdePreviewFactory;
            _applicationHtmlPreviewFactory = applicationHtmlPreviewFactory;
        }

        public Dictionary<string, IPreviewControllerFactory> GetMapping()
        {
            // A new dictionary is built on every call, using the default ordinal, case-sensitive
            // key comparison, so IDs must match exactly. The collection initializer calls Add, so
            // listing the same ID twice throws ArgumentException when this runs rather than
            // replacing the first entry. The Visio factory is created here directly rather than
            // taken from the container, so each call produces a fresh instance.
            return new Dictionary<string, IPreviewControllerFactory>
            {
                #region HTML previews
                {"HtmlSingleFilePreview", _controlPreviewFactory},
                {"Html", _controlPreviewFactory},
                {"HtmlInternal", _controlPreviewFactory},
                {"InternalRealtimeNavigableBrowser", _controlPreviewFactory},
                {"InternalPreviewControl", _controlPreviewFactory},
                {"InternalNavigablePreview", _controlPreviewFactory},
                {"InternalPreview", _controlPreviewFactory},
                {"HtmlSinglePreview", _controlPreviewFactory},
                {"InternalVideoPreviewControl", _controlPreviewFactory},
                {"InternalNavigableBrowser", _controlPreviewFactory},
                #endregion

                #region HTML side-by-side previews
                {"HtmlSideBySidePreview", _controlSideBySidePreviewFactory},
                {"HtmlSideBySide", _controlSideBySidePreviewFactory},
                {"InternalRealtimeSideBySideBrowser", _controlSideBySidePreviewFactory}, 
                {"SideBySidePreviewControl", _controlSideBySidePreviewFactory},
                {"SideBySidePreview", _controlSideBySidePreviewFactory},
                {
                    "InternalNavigableSideBySideBrowser",
                    _controlSideBySidePreviewFactory
                },
                #endregion

                #region Visio HTML side-by-side previews

                {"VisioRealtimeSideBySideBrowser", new VisioSideBySidePreviewFactory()},

                #endregion

                #region Preview via external application
                {"ExternalPreview", _applicationGenericPreviewFactory},
                {"ExternalBrowser", _applicationGenericPreviewFactory},
                {"ExternalPreviewDde", _applicationDdePreviewFactory},
                {"ExternalHtml", _applicationHtmlPreviewFactory},
                #endregion
            };
        }
    }
}
