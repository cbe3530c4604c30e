// Stand-in for the OpenDocument filters' settings (text, spreadsheet and presentation): the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    public class OdfSettings : FileTypeSettingsBase
    {
        public bool ExtractHyperlinkLocations { get; set; } = true;

        public bool ExtractObjectNames { get; set; } = false;

        public bool SkipSpecialFormatting { get; set; } = false;

        public bool ExtractEmbeddedDrawings { get; set; } = true;

        public DocumentPropertiesExtractMode DocumentPropertiesExtractMode { get; set; } = DocumentPropertiesExtractMode.StandardProperties;

        public CellReadingDirections CellReadingDirection { get; set; } = CellReadingDirections.TopLeftToBottomRightByRow;

        public bool ExtractConditionalText { get; set; } = false;

        public bool ExtractHiddenText { get; set; } = false;

        public bool ExtractHiddenSections { get; set; } = false;

        public bool ExtractProtectedSections { get; set; } = true;

        public bool ExtractLinkedSections { get; set; } = false;

        public bool ProcessFilesWithChangesTracking { get; set; } = false;
    }
}
