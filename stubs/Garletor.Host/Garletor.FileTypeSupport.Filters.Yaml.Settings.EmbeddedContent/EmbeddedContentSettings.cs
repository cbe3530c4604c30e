// Stand-in for the YAML filter's embedded content settings, with their defaults.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent
{
    public class EmbeddedContentSettings : FileTypeSettingsBase
    {
        public bool EnableEmbeddedContentProcessing { get; set; }

        public bool ProcessLiteralAndFoldedScalars { get; set; } = true;

        public string FileTypeIdForLiteralAndFoldedScalars { get; set; }

        public bool UseParserRules { get; set; }

        public bool UseRegexEmbeddedProcessor { get; set; }

        public ObservableList<EmbeddedProcessorRule> EmbeddedProcessorRules { get; } = new ObservableList<EmbeddedProcessorRule>();
    }
}
