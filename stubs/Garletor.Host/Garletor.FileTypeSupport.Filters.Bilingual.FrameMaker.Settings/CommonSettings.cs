// Stand-in for the bilingual FrameMaker filter's common settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessWithoutCompatibilityCheck { get; set; } = false;

        public bool SkipAdvancedFontFormatting { get; set; } = false;

        public bool DisplaySpecialCharactersAsText { get; set; } = false;

        public bool SegmentTextAtForcedLineBreak { get; set; } = false;

        public bool RemoveDiscretionaryHyphens { get; set; } = true;

        public bool ExcludeIndexMarkers { get; set; } = false;

        public bool ProcessVariables { get; set; } = true;

        public VariableProcessType VariableProcessType { get; set; } = VariableProcessType.Source;

        public bool ProcessMasterPages { get; set; } = false;

        public bool CreateSegmentForIndexEntryLevels { get; set; } = false;

        public bool ProcessFileInfo { get; set; } = false;

        public bool ProcessAutoNumberDefinitions { get; set; } = true;

        public bool ProcessElementDefinitions { get; set; } = true;

        public bool ProcessElementAttributeValues { get; set; } = false;

        public bool ProcessHiddenConditionalText { get; set; } = false;

        public bool ProcessTextInsetContent { get; set; } = false;

        public bool ProcessExternalReferences { get; set; } = false;

        public bool ProcessCrossRefFormat { get; set; } = true;

        public bool ApplyTrackChanges { get; set; } = false;

        public bool ProcessReferencePages { get; set; } = false;

        public ReferencePageType ReferencePageType { get; set; } = ReferencePageType.Title;
    }
}
