using System.Collections.Generic;
using Microsoft.Extensions.AI;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// One translation request: the languages, the source content, the composed system and user
    /// instructions and the output contract.
    /// </summary>
    public class TranslateRequest
    {
        public string SourceLanguage { get; set; }

        public string TargetLanguage { get; set; }

        /// <summary>The source as sent to services that take it on its own (Drarovex Cloud).</summary>
        public string SourceContent { get; set; }

        public string SystemInstructions { get; set; }

        /// <summary>The user message; chat providers send it in place of the bare source.</summary>
        public string UserInstructions { get; set; }

        public OutputContract OutputContract { get; set; }

        public IList<AITool> Tools { get; set; }

        /// <summary>Free-form request fields sent as they are.</summary>
        public IReadOnlyDictionary<string, object> ExtraParameters { get; set; }
    }
}
