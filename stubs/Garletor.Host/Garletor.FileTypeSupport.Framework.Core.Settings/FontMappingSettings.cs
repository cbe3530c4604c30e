// Stand-in for the studio platform's font mapping settings: which fonts replace which for a target language.
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public class FontMappingSettings : FileTypeSettingsBase
    {
        public bool EnableFontMapping { get; set; } = true;

        public ObservableList<FontMappingRule> FontMappingRules { get; } = new ObservableList<FontMappingRule>();

        /// <summary>Font names the user added that are not installed here.</summary>
        public ObservableList<string> CustomFontList { get; } = new ObservableList<string>();
    }
}
