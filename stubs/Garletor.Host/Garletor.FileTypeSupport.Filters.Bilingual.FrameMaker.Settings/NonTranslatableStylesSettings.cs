// Stand-in for the bilingual FrameMaker filter's non-translatable styles: the values its settings page edits, with their defaults.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
    public class NonTranslatableStylesSettings : FileTypeSettingsBase
    {
        public ObservableList<string> NonTranslatableStyles { get; } = new ObservableList<string>();
    }
}
