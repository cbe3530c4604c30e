// Stand-in for the subtitle filters' whitespace handling: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
    public class SubtitlesWhitespaceSettings : FileTypeSettingsBase
    {
        public string WhitespaceSetting { get; set; } = "NormalizeWithXmlSpaceOverride";
    }
}
