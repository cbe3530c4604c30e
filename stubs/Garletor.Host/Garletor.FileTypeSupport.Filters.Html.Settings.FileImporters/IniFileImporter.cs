// Stand-in for the HTML filter's importer of INI settings files (read in their detected encoding). Sections, keys
// case-insensitive, ';' or '#' starts a comment:
//   [EntitySets]      CONVERT or DONTCONVERT; <set id>=1|0
//   [EntityMappings]  <entity name>=<character or character reference>
//   [RootElements]    <element name>
//   [Whitespace]      WhitespaceSetting=<AlwaysPreserve|NormalizeWithXmlSpaceOverride|AlwaysNormalize>; NormalizeTags=1|0
//   [Writer]          MetaChar=...; Utf8Bom=...; XmlLanguage=... (the writer settings' values)
//   [Elements]        <element name>=structure|inline|placeholder|protected
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Garletor.FileTypeSupport.Filters.Html.Services;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.FileImporters
{
    public class IniFileImporter
    {
        private readonly List<Tuple<string, string, string>> _entries = new List<Tuple<string, string, string>>();

        public IniFileImporter(IFileService fileService, IEnumerable<string> paths)
        {
            foreach (var path in paths)
            {
                var encoding = fileService.DetectEncoding(path, null, null).First.Encoding;
                using (var reader = new StreamReader(fileService.Open(path), encoding))
                {
                    var section = string.Empty;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                        {
                            continue;
                        }
                        if (line[0] == '[' && line.EndsWith("]"))
                        {
                            section = line.Substring(1, line.Length - 2).Trim().ToLowerInvariant();
                            continue;
                        }
                        var separator = line.IndexOf('=');
                        _entries.Add(Tuple.Create(section, separator < 0 ? line : line.Substring(0, separator).Trim(), separator < 0 ? "1" : line.Substring(separator + 1).Trim()));
                    }
                }
            }
        }

        private IEnumerable<Tuple<string, string, string>> Section(string name) => _entries.Where(e => e.Item1 == name);

        private string Value(string section, string key) =>
            Section(section).LastOrDefault(e => string.Equals(e.Item2, key, StringComparison.OrdinalIgnoreCase))?.Item3;

        private static bool IsTrue(string value) => value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase);

        public Dictionary<string, bool> GetEntitySets() =>
            Section("entitysets").GroupBy(e => e.Item2.ToUpperInvariant()).ToDictionary(g => g.Key, g => IsTrue(g.Last().Item3));

        public Dictionary<string, string> GetEntityMappings() =>
            Section("entitymappings").Select(e => Tuple.Create(e.Item2, WebUtility.HtmlDecode(e.Item3))).Where(e => e.Item2.Length > 0)
                .GroupBy(e => e.Item1).ToDictionary(g => g.Key, g => g.Last().Item2);

        public List<string> GetRootNames() => Section("rootelements").Select(e => e.Item2.ToLowerInvariant()).Distinct().ToList();

        public WhitespaceHandlingSettings GetWhitespaceSettings()
        {
            var settings = new WhitespaceHandlingSettings();
            settings.WhitespaceSetting = Value("whitespace", "WhitespaceSetting") ?? settings.WhitespaceSetting;
            var normalizeTags = Value("whitespace", "NormalizeTags");
            settings.NormalizeTags = normalizeTags == null ? settings.NormalizeTags : IsTrue(normalizeTags);
            return settings;
        }

        public WriterSettings GetWriterSettings()
        {
            var settings = new WriterSettings();
            settings.MetaChar = Parse(Value("writer", "MetaChar"), settings.MetaChar);
            settings.Utf8Bom = Parse(Value("writer", "Utf8Bom"), settings.Utf8Bom);
            settings.XmlLanguage = Parse(Value("writer", "XmlLanguage"), settings.XmlLanguage);
            return settings;
        }

        private static T Parse<T>(string value, T defaultValue) where T : struct =>
            Enum.TryParse(value, true, out T parsed) ? parsed : defaultValue;

        /// <summary>Parser settings with a rule for each element of the [Elements] section.</summary>
        public HtmlParserSettings GetParserSettings()
        {
            var settings = new HtmlParserSettings();
            foreach (var element in Section("elements"))
            {
                settings.AddElement(element.Item2, element.Item3.ToLowerInvariant());
            }
            return settings;
        }
    }
}
