// Stand-in for the Author-it file type's embedded content settings: the generic ones.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    public class AuthorItEmbeddedContentSettings : EmbeddedContentProcessingSettings
    {
    }
}
