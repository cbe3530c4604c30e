// Stand-in for the studio's file termbase: a descriptive field of the termbase definition.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    public class DescriptiveField
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("type")]
        public FieldType Type { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlArray("values"), XmlArrayItem("value")]
        public List<string> PicklistValues { get; set; } = new List<string>();
    }
}
