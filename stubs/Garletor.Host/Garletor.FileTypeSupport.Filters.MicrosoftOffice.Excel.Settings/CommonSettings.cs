// Stand-in for the Excel filter's common settings, with their defaults.
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessHeadersAndFooters { get; set; } = true;

        public bool ProcessHiddenContent { get; set; }

        public bool ExtractSheetNames { get; set; }

        public bool ExtractCommentsForTranslation { get; set; }

        public bool ProcessSpecialCharacterAsTag { get; set; } = true;

        public bool SkipCharacterSpacingAndKerning { get; set; } = true;

        public bool ExtractAlternativeText { get; set; }

        public bool ExtractHyperlinks { get; set; } = true;

        public bool ExtractOptionalHyphens { get; set; }

        public ExtractDocumentPropertiesOptions ExtractDocumentProperties { get; set; } = ExtractDocumentPropertiesOptions.None;

        public bool ExtractNumericContent { get; set; }

        public bool WriteStudioCommentsToTarget { get; set; }

        public bool ReadContentByColumn { get; set; }

        public bool ProcessDataValidation { get; set; }
    }
}
