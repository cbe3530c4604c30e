// Stand-in for the delimited text filter embedded content processor settings: the regex processor's settings kept under the delimited text filter file type.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    public class GenericDelimitedEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
    {
    }
}
