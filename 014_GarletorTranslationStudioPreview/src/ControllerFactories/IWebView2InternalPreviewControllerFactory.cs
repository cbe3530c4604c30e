namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    /// <summary>
    /// Builds controllers for the embedded WebView2 preview of one file.
    /// </summary>
    internal interface IWebView2InternalPreviewControllerFactory : IPreviewControllerFactory
    {
    }
}
