// Stand-in for the INX filter's settings, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Inx.Settings
{
    public class UserSettings : FileTypeSettingsBase
    {
        public bool ProcessFilesWithChangesTracking { get; set; }

        public bool ProcessKerningAndTracking { get; set; }

        public bool ExtractDiscretionaryLineBreaks { get; set; }

        public bool ExtractHiddenAndLockedLayers { get; set; }

        public bool ExtractMasterPages { get; set; } = true;

        public bool ExtractXRFormats { get; set; } = true;

        public FileInfoExtractMode FileInformationExtractMode { get; set; } = FileInfoExtractMode.DoNotExtractFileInformation;

        public HyperlinkExtractMode HyperlinkExtractMode { get; set; } = HyperlinkExtractMode.DoNotExtractHyperlinks;

        public bool ProcessHiddenText { get; set; }
    }
}
