// Stand-in for the Excel filter embedded content processor settings: the regex processor's settings kept under the Excel filter file type.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings
{
    public class ExcelEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
    {
    }
}
