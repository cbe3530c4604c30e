namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    /// <summary>
    /// Builds controllers for the preview in an external application.
    /// </summary>
    internal interface IExternalPreviewControllerFactory : IPreviewControllerFactory
    {
    }
}
