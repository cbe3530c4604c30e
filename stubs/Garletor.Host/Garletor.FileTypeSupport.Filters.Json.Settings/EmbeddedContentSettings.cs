// Stand-in for the JSON filter's embedded content settings: whether embedded content is processed, and the rules by document structure.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    public class EmbeddedContentSettings : FileTypeSettingsBase
    {
        public bool ProcessEmbeddedContent { get; set; }

        public ObservableList<EmbeddedProcessorRule> EmbeddedProcessorRules { get; } = new ObservableList<EmbeddedProcessorRule>();
    }
}
