// Stand-in for the studio's file termbase: a concept entry as the .ttb keeps it (mtConcepts.Text: cG, c, lG, l, tG,
// t, dG, d) and as the MTF XML exchange format writes it (conceptGrp, concept, languageGrp, language, termGrp, term,
// descripGrp, descrip); attributes and other elements stay as they are.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory
{
    internal static class ConceptXml
    {
        private static readonly Dictionary<string, string> ToMtfNames = new Dictionary<string, string>
        {
            ["cG"] = "conceptGrp", ["c"] = "concept", ["lG"] = "languageGrp", ["l"] = "language",
            ["tG"] = "termGrp", ["t"] = "term", ["dG"] = "descripGrp", ["d"] = "descrip"
        };

        private static readonly Dictionary<string, string> FromMtfNames = ToMtfNames.ToDictionary(p => p.Value, p => p.Key);

        public static XElement ToMtf(XElement concept) => Rename(concept, ToMtfNames);

        public static XElement FromMtf(XElement conceptGrp) => Rename(conceptGrp, FromMtfNames);

        private static XElement Rename(XElement element, Dictionary<string, string> names) =>
            new XElement(names.TryGetValue(element.Name.LocalName, out var name) ? name : element.Name.LocalName,
                element.Attributes().Select(a => new XAttribute(a.Name.LocalName, a.Value)),
                element.Nodes().Select(node => node is XElement child ? Rename(child, names) : node));
    }
}
