namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>One translation of a term, with its status and the flags read from it.</summary>
    public class TranslationTermItem
    {
        public string Text { get; set; }

        public string TargetLanguage { get; set; }

        public string Status { get; set; }

        public bool IsPreferred { get; set; }

        public bool IsForbidden { get; set; }

        public bool RequiresRevalidation { get; set; }
    }
}
