// Stand-in for the subtitle filters' writer settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
    public class SubtitlesWriterSettings : FileTypeSettingsBase
    {
        public bool UseUtf8Encoding { get; set; } = false;

        public string WriteUtf8Bom { get; set; } = "Preserve";

        public string LangSetting { get; set; } = "ChangeSourceToTarget";
    }
}
