using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud
{
    /// <summary>
    /// Result of parsing a successful TCS translate response: the primary translation plus the
    /// resources payload.
    /// </summary>
    public class DrarovexCloudTranslateResult
    {
        public string Translation { get; set; }
        /// <summary>
        /// Initialised to an empty set so callers never receive null Resources.
        /// </summary>
        public TranslationResourceSet Resources { get; set; } = new TranslationResourceSet();
    }
}
