// Stand-in for the XML filter's factory of node readers, as the rule import reads XML, XSD and sample files.
using System.IO;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader
{
    public interface IXmlNodeReaderFactory
    {
        XmlReader CreateReader(Stream stream);
    }
}
