// Stand-in for the studio's file termbase: a language (index) of the termbase definition: its index name and
// culture code.
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    public class TermbaseLanguage
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("locale")]
        public string Locale { get; set; }
    }
}
