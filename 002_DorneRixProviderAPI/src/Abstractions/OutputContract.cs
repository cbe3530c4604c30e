namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>What the response must look like, and the mode the request is made in.</summary>
    public class OutputContract
    {
        public OutputFormat OutputFormat { get; set; }

        public TranslationRequestMode Mode { get; set; }

        public OutputSchema OutputSchema { get; set; }
    }
}
