// Stand-in for the YAML filter's parser settings, with their defaults.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser
{
    public class ParserSettings : FileTypeSettingsBase
    {
        public ParserExtractionMode ExtractionMode { get; set; } = ParserExtractionMode.ExtractAllStringsAndScalars;

        public bool ExtractBooleanValues { get; set; }

        public bool ExtractNumericValues { get; set; }

        public bool ExtractNullValues { get; set; }

        public ObservableList<ParserRule> Rules { get; } = new ObservableList<ParserRule>();
    }
}
