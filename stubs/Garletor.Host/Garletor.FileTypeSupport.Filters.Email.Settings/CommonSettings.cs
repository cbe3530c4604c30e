// Stand-in for the email filter's common settings (the file types that process the mail bodies): the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Email.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public string EmbeddedProcessorIdForHtmlContent { get; set; }

        public string EmbeddedProcessorIdForPlainTextContent { get; set; }
    }
}
