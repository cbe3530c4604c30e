// Stand-in for the .NET satellite assembly filter's common settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool PlaceDllInCultureFolder { get; set; } = true;

        public bool UseNeutralCultures { get; set; } = false;

        public bool ConvertHotKeyCharacterToPlaceholder { get; set; } = true;

        public string SigningKey { get; set; } = string.Empty;
    }
}
