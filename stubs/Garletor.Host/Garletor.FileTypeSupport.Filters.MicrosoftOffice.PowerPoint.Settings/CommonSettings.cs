// Stand-in for the PowerPoint filter's common settings, with their defaults.
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessHeadersAndFooters { get; set; } = true;

        public bool ProcessNotes { get; set; } = true;

        public bool ProcessHiddenContent { get; set; }

        public bool ProcessSpecialCharacterAsTag { get; set; } = true;

        public bool SkipCharacterSpacingAndKerning { get; set; } = true;

        public bool ExtractOptionalHyphens { get; set; }

        public bool ExtractAlternativeText { get; set; }

        public bool ExtractHyperlinks { get; set; } = true;

        public bool ExtractComments { get; set; }

        public bool ExtractEmbeddedExcel { get; set; }

        public ExtractDocumentPropertiesOptions ExtractDocumentProperties { get; set; } = ExtractDocumentPropertiesOptions.All;

        public bool WriteStudioCommentsToTarget { get; set; }

        public bool ExtractMasterViews { get; set; }

        public bool ExtractPlaceholdersFromMasterViews { get; set; }
    }
}
