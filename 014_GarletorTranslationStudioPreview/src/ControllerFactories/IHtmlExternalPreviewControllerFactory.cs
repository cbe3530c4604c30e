namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    /// <summary>
    /// Builds controllers for the preview of an HTML copy of the file in an external application.
    /// </summary>
    internal interface IHtmlExternalPreviewControllerFactory : IPreviewControllerFactory
    {
    }
}
