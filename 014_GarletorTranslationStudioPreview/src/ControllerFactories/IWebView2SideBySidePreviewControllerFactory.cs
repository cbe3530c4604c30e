namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    /// <summary>
    /// Builds controllers for the embedded WebView2 preview of source and target side by side.
    /// </summary>
    internal interface IWebView2SideBySidePreviewControllerFactory : IPreviewControllerFactory
    {
    }
}
