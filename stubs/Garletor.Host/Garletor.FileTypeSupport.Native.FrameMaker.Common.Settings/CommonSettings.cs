// Stand-in for the FrameMaker (MIF) filter's common settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessWithoutCompatibilityCheck { get; set; } = false;

        public bool ConvertExcludeIndexMarkers { get; set; } = false;

        public bool ConvertIndexLevelEntrySegment { get; set; } = false;

        public bool ConvertLineBreaks { get; set; } = true;

        public bool ProcessAutonumberDefinitions { get; set; } = true;

        public bool ProcessElementDefinitions { get; set; } = true;

        public bool ProcessElementAttributeValues { get; set; } = false;

        public bool ProcessFileInfo { get; set; } = false;

        public bool ProcessHiddenConditionalText { get; set; } = false;

        public bool ProcessMasterPages { get; set; } = false;

        public bool ProcessReferenceFormats { get; set; } = true;

        public bool ProcessReferencePages { get; set; } = false;

        public bool ProcessSpecialCharsAsText { get; set; } = false;

        public bool ProcessSpecialFormatting { get; set; } = true;

        public bool ProcessTextInsetContent { get; set; } = false;

        public bool ProcessVariables { get; set; } = true;

        public bool RemoveHyphens { get; set; } = true;

        public bool ProcessExternalXrefs { get; set; } = false;

        public ReferencePageType ReferencePageType { get; set; } = ReferencePageType.Title;

        public VariableType VariableProcessType { get; set; } = VariableType.Source;
    }
}
