// Stand-in for one namespace mapping of an XML file type: a prefix, its URI and whether it is the default namespace.
namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlNamespace
    {
        private XmlNamespace()
        {
        }

        public XmlNamespace(string prefix, string uri, bool isDefaultNamespace)
        {
            Prefix = prefix;
            Uri = uri;
            IsDefaultNamespace = isDefaultNamespace;
        }

        public string Prefix { get; set; }

        public string Uri { get; set; }

        public bool IsDefaultNamespace { get; set; }
    }
}
