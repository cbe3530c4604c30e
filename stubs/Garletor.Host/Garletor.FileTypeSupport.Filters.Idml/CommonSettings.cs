// Stand-in for the IDML filter's common settings, with their defaults.
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessWithoutCompatibilityCheck { get; set; }

        public bool DisplayHiddenAndLockedLayerContent { get; set; }

        public bool ExtractCrossReferenceFormat { get; set; } = true;

        public bool ExtractMasterPages { get; set; } = true;

        public bool DisplayHiddenConditionalText { get; set; }

        public bool ProcessDiscretionaryHyphen { get; set; }

        public bool DisplayDiscretionaryLineBreak { get; set; }

        public bool SkipTrackingKerningInformation { get; set; } = true;

        public MultiSelect ExtractExternalHyperlinks { get; set; } = MultiSelect.None;

        public MultiSelect ProcessFileInfo { get; set; } = MultiSelect.None;

        public bool DisplayFootnoteOption { get; set; } = true;

        public bool TrackingChanges { get; set; }

        public bool ExtractAlternativeText { get; set; }

        public bool RetainStudioCommentsInTarget { get; set; }

        public bool ExtractNumberFormatting { get; set; }
    }
}
