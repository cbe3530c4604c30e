// Stand-in for the studio's file termbase: the termbase definition to and from its XML.
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    public static class TermbaseDefinitionHelper
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(TermbaseDefinitionObject));

        public static TermbaseDefinitionOutput ConvertXMLToTermbaseDefinitionObject(XmlDocument document)
        {
            using (var reader = new XmlNodeReader(document))
            {
                return new TermbaseDefinitionOutput { Object = (TermbaseDefinitionObject)Serializer.Deserialize(reader) };
            }
        }

        public static string ConvertTermbaseDefinitionObjectToXML(TermbaseDefinitionObject definition)
        {
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, definition);
                return writer.ToString();
            }
        }
    }
}
