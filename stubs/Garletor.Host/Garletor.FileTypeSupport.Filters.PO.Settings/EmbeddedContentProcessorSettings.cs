// Stand-in for the PO filter embedded content processor settings: the regex processor's settings kept under the PO filter file type.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.PO.Settings
{
    public class EmbeddedContentProcessorSettings : EmbeddedContentRegexSettings
    {
    }
}
