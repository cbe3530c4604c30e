// Stand-in for the studio's file termbase: reads the entry list that ISQLFileBasedTermbase.GetConceptIDsXml gives
// (<entries><entry id="1"/>...</entries>).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.TranslationStudio.Terminology.Common.XmlProcessor
{
    public static class EntryXmlProcessor
    {
        public static List<int> GetEntryIDs(string entriesXml) =>
            XDocument.Parse(entriesXml).Root.Elements("entry").Select(e => (int)e.Attribute("id")).ToList();
    }
}
