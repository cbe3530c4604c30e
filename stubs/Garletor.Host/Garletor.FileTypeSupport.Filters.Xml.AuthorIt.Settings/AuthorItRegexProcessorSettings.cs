// Stand-in for the Author-it file type's regex embedded content settings: the generic ones.
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    public class AuthorItRegexProcessorSettings : EmbeddedContentRegexSettings
    {
    }
}
