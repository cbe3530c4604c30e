// Stand-in for the JSON filter's parser settings: all string values, or only those of its rules (JSON paths).
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    public class ParserSettings : FileTypeSettingsBase
    {
        public bool ExtractAllStringValues { get; set; } = true;

        public bool SpecifyRulesForExtracting { get; set; }

        public ObservableList<JsonTokenSettings> JsonTokens { get; } = new ObservableList<JsonTokenSettings>();
    }
}
