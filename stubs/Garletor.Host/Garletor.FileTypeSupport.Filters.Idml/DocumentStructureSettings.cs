// Stand-in for the IDML filter's document structure settings: the paragraph styles mapped to context types.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    public class DocumentStructureSettings : FileTypeSettingsBase
    {
        public ObservableList<ParagraphStyleMappingRule> ParagraphStyleMappingRules { get; } = new ObservableList<ParagraphStyleMappingRule>();
    }
}
