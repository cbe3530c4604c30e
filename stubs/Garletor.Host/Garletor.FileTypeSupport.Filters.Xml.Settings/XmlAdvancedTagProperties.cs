// Stand-in for a structure rule's length limits: minimum and maximum length (text, empty for none) and the XPaths
// whose results give them.
namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlAdvancedTagProperties
    {
        public string MinimumLength { get; set; } = string.Empty;

        public string MaximumLength { get; set; } = string.Empty;

        public string MinimumLengthXPathResult { get; set; }

        public string MaximumLengthXPathResult { get; set; }
    }
}
