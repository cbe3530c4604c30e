// Stand-in for the regex filter's inline tag settings: its inline rules.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    public class InlineTagsSettings : FileTypeSettingsBase
    {
        public ObservableList<InlineRule> InlineRules { get; } = new ObservableList<InlineRule>();
    }
}
