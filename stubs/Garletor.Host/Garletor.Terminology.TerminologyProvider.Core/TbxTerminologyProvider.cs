// Stand-in for the studio platform's file termbase provider: reads a TBX file (termEntry/langSet/tig/term,
// with termNote or descrip elements as fields named by their type attribute).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class TbxTerminologyProvider : ITerminologyProvider
    {
        private static readonly XNamespace Xml = XNamespace.Xml;
        private readonly string _path;
        private Dictionary<int, Entry> _entries;

        public TbxTerminologyProvider(string path)
        {
            _path = path;
        }

        public bool IsInitialized => _entries != null;

        public void Initialize()
        {
            var entries = new Dictionary<int, Entry>();
            foreach (var element in XDocument.Load(_path).Descendants().Where(e => e.Name.LocalName == "termEntry" || e.Name.LocalName == "conceptEntry"))
            {
                int id = int.TryParse(((string)element.Attribute("id") ?? string.Empty).TrimStart('c', 'C'), NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed)
                    ? parsed
                    : entries.Count + 1;
                var entry = new Entry();
                foreach (var langSet in element.Elements().Where(e => e.Name.LocalName == "langSet" || e.Name.LocalName == "langSec"))
                {
                    var language = new EntryLanguage { Locale = new CultureCode((string)langSet.Attribute(Xml + "lang")) };
                    foreach (var term in langSet.Descendants().Where(e => e.Name.LocalName == "term"))
                    {
                        language.Terms.Add(new EntryTerm
                        {
                            Value = term.Value.Trim(),
                            Fields = term.Parent.Elements()
                                .Where(e => (e.Name.LocalName == "termNote" || e.Name.LocalName == "descrip") && e.Attribute("type") != null)
                                .Select(e => new EntryField { Name = (string)e.Attribute("type"), Value = e.Value.Trim() })
                                .ToList()
                        });
                    }
                    entry.Languages.Add(language);
                }
                entries[id] = entry;
            }
            _entries = entries;
        }

        public IList<ILanguage> GetLanguages()
        {
            return Entries.Values.SelectMany(e => e.Languages)
                .Select(l => l.Locale.Name)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .Select(name => (ILanguage)new TbxLanguage(new CultureCode(name)))
                .ToList();
        }

        /// <summary>
        /// Candidates for term recognition: source terms whose first word's first four letters (or
        /// the whole word, if shorter) occur in the text, in entry order.
        /// </summary>
        public IList<SearchResult> Search(string text, ILanguage source, ILanguage target, int maxResultsCount)
        {
            var results = new List<SearchResult>();
            if (string.IsNullOrEmpty(text) || source == null) return results;
            string lower = text.ToLowerInvariant();

            foreach (var pair in Entries)
            {
                var terms = pair.Value.Languages
                    .Where(l => string.Equals(l.Locale.Name, source.Locale.Name, StringComparison.OrdinalIgnoreCase))
                    .SelectMany(l => l.Terms);
                foreach (var term in terms)
                {
                    string firstWord = term.Value.Split(' ')[0].ToLowerInvariant();
                    if (firstWord.Length > 0 && lower.Contains(firstWord.Substring(0, Math.Min(4, firstWord.Length))))
                    {
                        results.Add(new SearchResult { Id = pair.Key, Text = term.Value });
                        if (results.Count >= maxResultsCount) return results;
                    }
                }
            }
            return results;
        }

        public Entry GetEntry(int id)
        {
            return Entries.TryGetValue(id, out var entry) ? entry : null;
        }

        private Dictionary<int, Entry> Entries
        {
            get
            {
                if (_entries == null) Initialize();
                return _entries;
            }
        }

        private sealed class TbxLanguage : ILanguage
        {
            public TbxLanguage(CultureCode locale)
            {
                Locale = locale;
            }

            public CultureCode Locale { get; }
        }
    }
}
