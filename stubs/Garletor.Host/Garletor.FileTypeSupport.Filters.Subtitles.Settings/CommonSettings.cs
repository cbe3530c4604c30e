// Stand-in for the subtitle filters' common settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessLineBreaks { get; set; } = false;

        public int LineWrappingLength { get; set; } = 42;
    }
}
