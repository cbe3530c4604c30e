// Stand-in for the Word filter's non-translatable styles.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings
{
    public class UserSettingsNonTranslatableStyles : FileTypeSettingsBase
    {
        public ObservableList<NonTranslatableStyleMappingRule> NonTranslatableStyleMappingRules { get; } = new ObservableList<NonTranslatableStyleMappingRule>();
    }
}
