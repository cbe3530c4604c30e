// Stand-in for the Java properties filter embedded content processor settings: the regex processor's settings kept under the Java properties filter file type.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    public class EmbeddedContentProcessorSettings : EmbeddedContentRegexSettings
    {
    }
}
