// Stand-in for the ICML filter's common settings, with their defaults.
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Icml.UserSettings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessWithoutCompatibilityCheck { get; set; }

        public bool ExtractCrossReferenceFormat { get; set; } = true;

        public bool ExtractHiddenConditionalText { get; set; }

        public bool ExtractDiscretionaryHyphens { get; set; }

        public bool ExtractDiscretionaryLineBreaks { get; set; }

        public bool ProcessFilesWithChangesTrackingEnabled { get; set; }

        public bool SkipTrackingAndKerning { get; set; } = true;

        public ContentInfoExtractMode FileInformationExtractMode { get; set; } = ContentInfoExtractMode.NoExtract;

        public HyperlinkExtractionType HyperlinkExtractMode { get; set; } = HyperlinkExtractionType.NoExtract;
    }
}
