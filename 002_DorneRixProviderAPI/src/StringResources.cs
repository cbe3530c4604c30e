namespace DorneRix.Provider.API
{
    /// <summary>Fixed texts of the provider API.</summary>
    public static class StringResources
    {
        /// <summary>Placeholder for the source language code in prompt texts.</summary>
        public const string Parameter_SourceLanguage = "{{sourceLanguage}}";

        /// <summary>Placeholder for the target language code in prompt texts.</summary>
        public const string Parameter_TargetLanguage = "{{targetLanguage}}";
    }
}
