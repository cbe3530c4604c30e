// Stand-in for the regex embedded content processor's settings: whether it runs, the document structures whose text
// it processes and the rules that turn matches into tags.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    public class EmbeddedContentRegexSettings : FileTypeSettingsBase
    {
        public bool Enabled { get; set; }

        public ObservableList<string> StructureInfos { get; } = new ObservableList<string>();

        public ObservableList<MatchRule> MatchRules { get; } = new ObservableList<MatchRule>();
    }
}
