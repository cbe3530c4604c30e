// Stand-in for the studio's file termbase: a node of the entry structure (the entry, index and term levels and the
// fields placed under them).
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition
{
    public class Node
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>True for a descriptive field, false for a level of the structure.</summary>
        [XmlAttribute("field")]
        public bool IsField { get; set; }

        [XmlAttribute("mandatory")]
        public bool Mandatory { get; set; }

        [XmlAttribute("multiple")]
        public bool Multiple { get; set; }

        [XmlElement("node")]
        public List<Node> Children { get; set; } = new List<Node>();
    }
}
