namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// Translate the source, or refine an existing translation. The name is sent as the Drarovex
    /// Cloud requestMode.
    /// </summary>
    public enum TranslationRequestMode
    {
        Translate,
        Refine
    }
}
