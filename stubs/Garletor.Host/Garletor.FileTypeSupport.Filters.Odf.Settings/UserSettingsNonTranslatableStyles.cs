// Stand-in for the OpenDocument filters' non-translatable styles: the values its settings page edits, with their defaults.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    public class UserSettingsNonTranslatableStyles : FileTypeSettingsBase
    {
        public ObservableList<NonTranslatableStyleMappingRule> NonTranslatableStyleMappingRules { get; } = new ObservableList<NonTranslatableStyleMappingRule>();
    }
}
