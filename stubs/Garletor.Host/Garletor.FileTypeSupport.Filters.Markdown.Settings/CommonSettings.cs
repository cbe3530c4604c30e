// Stand-in for the Markdown filter's common settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Markdown.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessLineBreakAsInlineTag { get; set; } = false;

        public bool TranslateCodeBlocks { get; set; } = false;

        public string FileTypeIdForCodeBlocks { get; set; }

        public bool TranslateHtmlBlocks { get; set; } = false;

        public string FileTypeIdForHtmlBlocks { get; set; }
    }
}
