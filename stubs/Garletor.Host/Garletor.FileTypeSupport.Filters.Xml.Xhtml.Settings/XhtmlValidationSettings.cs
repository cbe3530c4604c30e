// Stand-in for the XHTML file type's validation settings: the generic ones.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    public class XhtmlValidationSettings : ValidationSettings
    {
    }
}
