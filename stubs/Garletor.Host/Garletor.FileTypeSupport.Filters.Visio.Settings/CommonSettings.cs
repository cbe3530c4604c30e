// Stand-in for the Visio filter's common settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Visio.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ExtractHyperlinks { get; set; } = true;

        public bool ExtractAlternativeText { get; set; } = false;

        public bool ExtractMasterContent { get; set; } = false;

        public bool ExtractHeadersAndFooters { get; set; } = true;

        public bool ProcessHiddenContent { get; set; } = false;

        public bool ExtractComments { get; set; } = false;

        public bool WriteStudioCommentsToTarget { get; set; } = false;

        public bool ExtractDocumentProperties { get; set; } = true;

        public bool ProcessLockedShapeContent { get; set; } = false;
    }
}
