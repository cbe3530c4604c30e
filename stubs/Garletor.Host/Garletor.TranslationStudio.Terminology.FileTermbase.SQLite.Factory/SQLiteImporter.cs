// Stand-in for the studio's file termbase: imports the conceptGrp entries of an MTF XML file into the termbase,
// as 010's migration keeps them: the entry in mtConcepts (under a new concept id), its terms in mtTerms (in the
// termbase's languages, matched by locale or index name) and its descriptive fields in mtFieldsValues. An entry
// with no term in a language of the termbase is counted as failed.
using System;
using System.Linq;
using System.Xml.Linq;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory
{
    public class SQLiteImporter : ISQLiteImporter
    {
        private const int MaxValueLength = 255;
        private readonly SQLFileBasedTermbase _termbase;

        public SQLiteImporter(SQLFileBasedTermbase termbase)
        {
            _termbase = termbase;
        }

        public ImportConceptsResult ImportConcepts(string mtfContent, string mtfFilePath, Func<bool> isCancellationRequested = null)
        {
            var document = XDocument.Parse(mtfContent);
            var indexes = _termbase.Query("SELECT Id, Name, Locale FROM mtIndexes");
            var result = new ImportConceptsResult();
            _termbase.InTransaction(() =>
            {
                foreach (var conceptGrp in document.Descendants("conceptGrp").ToList())
                {
                    if (isCancellationRequested?.Invoke() == true)
                    {
                        break;
                    }
                    var concept = ConceptXml.FromMtf(conceptGrp);
                    var terms = (from languageGroup in concept.Elements("lG")
                                 let language = languageGroup.Element("l")
                                 let index = indexes.FirstOrDefault(i =>
                                     string.Equals((string)i[2], (string)language?.Attribute("lang"), StringComparison.OrdinalIgnoreCase) ||
                                     string.Equals((string)i[1], (string)language?.Attribute("type"), StringComparison.OrdinalIgnoreCase))
                                 where index != null
                                 from term in languageGroup.Descendants("t")
                                 let text = term.Value.Trim()
                                 where text.Length > 0
                                 select (IndexId: index[0], Text: text)).ToList();
                    if (terms.Count == 0)
                    {
                        result.FailedConcepts++;
                        continue;
                    }

                    _termbase.Execute("INSERT INTO mtConcepts (Text, Incomplete) VALUES ('', 0)");
                    var conceptId = (long)_termbase.Scalar("SELECT last_insert_rowid()");
                    concept.Elements("c").Remove();
                    concept.AddFirst(new XElement("c", conceptId));
                    _termbase.Execute("UPDATE mtConcepts SET Text = @p0 WHERE ConceptId = @p1", concept.ToString(SaveOptions.DisableFormatting), conceptId);
                    foreach (var term in terms)
                    {
                        _termbase.Execute("INSERT INTO mtTerms (ConceptId, TermText, IndexId) VALUES (@p0, @p1, @p2)", conceptId, term.Text, term.IndexId);
                    }
                    foreach (var field in concept.Descendants("d"))
                    {
                        var text = string.Concat(field.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
                        _termbase.Execute("INSERT INTO mtFieldsValues ([Index], Level, Path, EntryId, Value, CompleteValue) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                            (string)field.Ancestors("lG").FirstOrDefault()?.Element("l")?.Attribute("type") ?? string.Empty,
                            field.Ancestors("tG").Any() ? 2 : field.Ancestors("lG").Any() ? 1 : 0,
                            string.Join("/", field.AncestorsAndSelf("d").Reverse().Select(d => (string)d.Attribute("type"))),
                            conceptId,
                            text.Length > MaxValueLength ? text.Substring(0, MaxValueLength) : text,
                            text);
                    }
                    result.ImportedConcepts++;
                }
            });
            return result;
        }
    }
}
