using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Models
{
    /// <summary>A stored prompt: the user guidelines, the prompt text and the optional comment prompt.</summary>
    public class ModelPrompt
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public TranslationRequestMode Mode { get; set; }

        /// <summary>The user guidelines added to the system instructions.</summary>
        public string SystemText { get; set; }

        public string Text { get; set; }

        public bool IncludeComment { get; set; }

        public string CommentPrompt { get; set; }

        public bool Selected { get; set; }

        /// <summary>The prompt's position in the list.</summary>
        public int Order { get; set; }
    }
}
