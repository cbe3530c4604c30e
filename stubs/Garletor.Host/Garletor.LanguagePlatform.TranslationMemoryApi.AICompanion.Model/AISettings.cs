// Stand-in for the AI companion API's settings that the editor shows: prompts, connections and their selection.
using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
    public class AISettings
    {
        public Prompt SelectedPrompt { get; set; }

        public Connection SelectedConnection { get; set; }

        public List<Prompt> Prompts { get; set; } = new List<Prompt>();

        public List<Connection> Connections { get; set; } = new List<Connection>();

        public bool AutoTranslateEnabled { get; set; }

        public int MaxContextSegments { get; set; }
    }
}
