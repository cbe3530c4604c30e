// Stand-in for the MadCap Flare file type's namespace settings: the generic ones, with the MadCap namespace mapped.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.MadCap.Settings
{
    public class MadCapNamespaceSettings : XmlNamespaceSettings
    {
        public MadCapNamespaceSettings()
        {
            Namespaces.Add(new XmlNamespace("MadCap", "http://www.madcapsoftware.com/Schemas/MadCap.xsd", false));
        }
    }
}
