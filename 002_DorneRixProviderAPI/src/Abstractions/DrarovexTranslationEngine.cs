namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>One language pair of a Drarovex Cloud engine that can translate generatively.</summary>
    public class DrarovexTranslationEngine
    {
        public string EngineId { get; set; }

        public string Name { get; set; }

        public string SourceLanguage { get; set; }

        public string TargetLanguage { get; set; }

        public string TranslationProfileId { get; set; }

        /// <summary>The pair also has a translation memory to look up.</summary>
        public bool HasTM { get; set; }

        /// <summary>The pair also has a termbase to look up.</summary>
        public bool HasTB { get; set; }
    }
}
