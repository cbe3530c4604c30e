namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// The engine chosen for a language pair, stored as JSON in the connection's
    /// drarovex.engineMap setting.
    /// </summary>
    public class DrarovexEngineMapping
    {
        public string SourceLanguage { get; set; }

        public string TargetLanguage { get; set; }

        public string EngineId { get; set; }

        public string Name { get; set; }

        public string TranslationProfileId { get; set; }

        public bool HasTM { get; set; }

        public bool HasTB { get; set; }
    }
}
