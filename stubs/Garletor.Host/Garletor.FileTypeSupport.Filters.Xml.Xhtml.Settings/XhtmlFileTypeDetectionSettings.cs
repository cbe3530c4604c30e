// Stand-in for the XHTML file type's detection settings: the generic ones, detecting XHTML documents by default.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    public class XhtmlFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public XhtmlFileTypeDetectionSettings()
        {
            RootElementNames.Add("html");
            Namespaces.Add("http://www.w3.org/1999/xhtml");
        }
    }
}
