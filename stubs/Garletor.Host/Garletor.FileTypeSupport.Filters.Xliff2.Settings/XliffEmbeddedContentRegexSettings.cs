// Stand-in for the XLIFF 2 filter embedded content processor settings: the regex processor's settings kept under the XLIFF 2 filter file type.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Settings
{
    public class XliffEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
    {
    }
}
