// Stand-in for the XHTML file type's namespace settings: the generic ones, with the XHTML namespace mapped as the default namespace.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    public class XhtmlNamespaceSettings : XmlNamespaceSettings
    {
        public XhtmlNamespaceSettings()
        {
            Namespaces.Add(new XmlNamespace("xhtml", "http://www.w3.org/1999/xhtml", true));
        }
    }
}
