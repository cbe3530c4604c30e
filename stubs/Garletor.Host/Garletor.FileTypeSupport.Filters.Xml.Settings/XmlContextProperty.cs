// Stand-in for one context entry of a structure rule: its type, the name and code shown for it, and a description.
namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlContextProperty
    {
        public string ContextType { get; set; }

        public string DisplayName { get; set; }

        public string DisplayCode { get; set; }

        public string Description { get; set; }
    }
}
