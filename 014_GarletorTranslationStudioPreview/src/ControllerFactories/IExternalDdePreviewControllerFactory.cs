namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    /// <summary>
    /// Builds controllers for the preview in an external Office application, started with its /x switch (DDE).
    /// </summary>
    internal interface IExternalDdePreviewControllerFactory : IPreviewControllerFactory
    {
    }
}
