// Stand-in for the studio's file termbase: the termbase definition (kept as XML in the termbase's catalog).
using System.Collections.Generic;
using System.Xml.Serialization;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    [XmlRoot("termbaseDefinition")]
    public class TermbaseDefinitionObject
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("caseSensitive")]
        public bool CaseSensitive { get; set; }

        [XmlAttribute("ignoreNonAlpha")]
        public bool IgnoreNonAlpha { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }

        [XmlElement("copyright")]
        public string Copyright { get; set; }

        [XmlArray("languages"), XmlArrayItem("language")]
        public List<TermbaseLanguage> Languages { get; set; } = new List<TermbaseLanguage>();

        [XmlArray("fields"), XmlArrayItem("field")]
        public List<DescriptiveField> TerminologyFields { get; set; } = new List<DescriptiveField>();

        [XmlElement("entryStructure")]
        public Node EntryStructure { get; set; }
    }
}
