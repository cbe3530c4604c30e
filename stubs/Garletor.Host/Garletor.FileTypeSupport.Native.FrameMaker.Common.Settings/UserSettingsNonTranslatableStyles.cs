// Stand-in for the FrameMaker (MIF) filter's non-translatable styles: the values its settings page edits, with their defaults.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings
{
    public class UserSettingsNonTranslatableStyles : FileTypeSettingsBase
    {
        public ObservableList<NonTranslatableStyleMappingRule> NonTranslatableStyleMappingRules { get; } = new ObservableList<NonTranslatableStyleMappingRule>();
    }
}
