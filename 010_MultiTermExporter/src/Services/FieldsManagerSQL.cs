using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using MultiTermExporter.Database;
using MultiTermExporter.Database.SQLiteDatabase.Models;

namespace MultiTermExporter.Services
{
    /// <summary>
    /// Writes the descriptive fields of concept entries into mtFieldsValues of a .ttb termbase.
    /// </summary>
    public class FieldsManagerSQL
    {
        private const int EntryLevel = 0;
        private const int IndexLevel = 1;
        private const int TermLevel = 2;
        private const int MaxValueLength = 255;

        private readonly IFileBasedTermbaseContextBase _context;
        private readonly ILogger<FieldsManagerSQL> _logger;

        public FieldsManagerSQL(IFileBasedTermbaseContextBase context, ILogger<FieldsManagerSQL> logger)
        {
            _context = context;
            _logger = logger;
        }

        /// <summary>
        /// Saves one row per descriptive field (&lt;d type="..."&gt;) of the entry. Level is 0 for the
        /// entry, 1 for a language group and 2 for a term; Index is the language group's index name
        /// (empty at entry level); Path joins the field types from the outermost field down with
        /// '/'. CompleteValue is the field's own text, Value its first 255 characters.
        /// </summary>
        public async Task SaveEntryFieldsAsync(XDocument conceptDoc, int conceptId)
        {
            var fieldsValues = conceptDoc.Descendants("d").Select(d =>
            {
                var text = string.Concat(d.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
                return new MtFieldsValue
                {
                    EntryId = conceptId,
                    Level = d.Ancestors("tG").Any() ? TermLevel : d.Ancestors("lG").Any() ? IndexLevel : EntryLevel,
                    Index = (string)d.Ancestors("lG").FirstOrDefault()?.Element("l")?.Attribute("type") ?? string.Empty,
                    Path = string.Join("/", d.AncestorsAndSelf("d").Reverse().Select(f => (string)f.Attribute("type"))),
                    Value = text.Length > MaxValueLength ? text.Substring(0, MaxValueLength) : text,
                    CompleteValue = text
                };
            }).ToList();

            _logger.LogDebug("Concept {ConceptId}: {Count} field values", conceptId, fieldsValues.Count);
            await SaveFieldsValues(fieldsValues);
        }

        public async Task SaveFieldsValues(List<MtFieldsValue> fieldsValues)
        {
            if (fieldsValues.Count == 0)
                return;
            await _context.Set<MtFieldsValue>().AddRangeAsync(fieldsValues);
            await _context.SaveChangesAsync();
        }
    }
}
