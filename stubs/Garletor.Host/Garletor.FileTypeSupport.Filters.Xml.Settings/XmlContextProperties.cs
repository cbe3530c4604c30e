// Stand-in for the context information a structure rule gives its nodes: a list of context entries.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlContextProperties
    {
        public List<XmlContextProperty> Items { get; } = new List<XmlContextProperty>();
    }
}
