// Stand-in for the XLIFF filter embedded content processor settings: the regex processor's settings kept under the XLIFF filter file type.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    public class XliffEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
    {
    }
}
