// Stand-in for the XML filter's node reader factory: readers that keep a DOCTYPE but resolve nothing outside the
// document (no DTD or schema is fetched).
using System.IO;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader
{
    public class XmlNodeReaderFactory : IXmlNodeReaderFactory
    {
        public XmlReader CreateReader(Stream stream) =>
            XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });
    }
}
