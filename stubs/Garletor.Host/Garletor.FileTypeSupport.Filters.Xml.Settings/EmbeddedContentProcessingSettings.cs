// Stand-in for an XML file type's embedded content settings: whether embedded content is processed, and where: in
// CDATA (with one processor), in the elements of mapped parser rules, or in document structures (regex rules).
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class EmbeddedContentProcessingSettings : FileTypeSettingsBase
    {
        public bool ProcessEmbeddedContent { get; set; }

        public bool ProcessEmbeddedContentInsideElements { get; set; }

        public bool ProcessEmbeddedContentInsideCdata { get; set; }

        public bool ProcessDocStructInfoEmbeddedContent { get; set; }

        public string CdataProcessorId { get; set; }

        public ObservableList<EmbeddedProcessorRule> EmbeddedProcessorRules { get; } = new ObservableList<EmbeddedProcessorRule>();
    }
}
