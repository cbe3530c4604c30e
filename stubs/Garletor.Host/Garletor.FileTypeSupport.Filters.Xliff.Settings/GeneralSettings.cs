// Stand-in for the XLIFF filter's general settings, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    public class GeneralSettings : FileTypeSettingsBase
    {
        public bool DisplayNonTranslateAsLocked { get; set; } = true;

        public bool IgnoreSegmentation { get; set; }

        public bool IncludeLeadingTags { get; set; }

        public bool EnableDisplayTextLength { get; set; } = true;

        public int DisplayTextLength { get; set; } = 20;

        public bool GenerateGroupStructure { get; set; } = true;

        public bool GenerateTransUnitStructure { get; set; } = true;

        public bool Menu { get; set; } = true;

        public bool MenuName { get; set; } = true;

        public bool MenuOption { get; set; } = true;

        public bool OverwriteTargetLanguage { get; set; }

        public bool ResourceName { get; set; } = true;

        public bool ResourceType { get; set; } = true;

        public TagTextType TagTextType { get; set; } = TagTextType.Id;
    }
}
