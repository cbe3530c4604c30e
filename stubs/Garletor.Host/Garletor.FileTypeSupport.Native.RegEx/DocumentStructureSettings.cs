// Stand-in for the regex filter's document structure settings: the opening and closing patterns of its structure rules.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    public class DocumentStructureSettings : FileTypeSettingsBase
    {
        public ObservableList<StructureRule> StructureRules { get; } = new ObservableList<StructureRule>();
    }
}
