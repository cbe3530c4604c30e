// Stand-in for the Word filter's common settings, with their defaults.
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessSpecialCharacterAsTag { get; set; } = true;

        public ExtractDocumentPropertiesOptions ExtractDocumentPropertiesOption { get; set; } = ExtractDocumentPropertiesOptions.DontExtract;

        public TagIssuesSettingValues ProcessTagIssues { get; set; } = TagIssuesSettingValues.UseSourceSegment;

        public bool SkipAdvancedFontFormatting { get; set; } = true;

        public bool SkipComplexScriptAndAsianTextFont { get; set; } = true;

        public bool Processtw4WinMarkstyle { get; set; }

        public bool ExtractHiddenTextForTranslation { get; set; }

        public bool ExtractHyperlinks { get; set; } = true;

        public bool ApplyTrackChangesBeforeOpening { get; set; }

        public bool ExtractCommentsForTranslation { get; set; }

        public bool WriteStudioCommentsToTarget { get; set; }

        public bool ProcessLockedContentControls { get; set; }

        public bool ProcessContentControlComboBoxValues { get; set; }

        public bool ExtractAlternativeTextForTranslation { get; set; }

        public bool ExtractCustomNumbering { get; set; }

        public bool ExtractMathematicalExpressions { get; set; } = true;

        public bool ExtractOptionalHyphens { get; set; }

        public bool ExtractEmbeddedExcelChartsAndSheets { get; set; }

        public bool ChangeDateTimeFormat { get; set; }
    }
}
