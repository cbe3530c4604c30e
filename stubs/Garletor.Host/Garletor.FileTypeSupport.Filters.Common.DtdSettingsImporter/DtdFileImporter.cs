// Stand-in for the filters' DTD importer: reads a DTD (XML or SGML style, in its detected encoding), expands its
// parameter entities, and adds to the context its element declarations (lower-cased names, content models), its
// root elements (declared elements no content model names), its character entities and the standard entity sets
// it includes (by their public identifiers: Latin 1, Symbols, Special, or the entity's name).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter
{
    public class DtdFileImporter
    {
        private static readonly Regex Comment = new Regex(@"<!--.*?-->|--.*?--", RegexOptions.Singleline);
        private static readonly Regex ParameterEntity = new Regex(@"<!ENTITY\s+%\s+([\w.-]+)\s+(?:PUBLIC\s+""([^""]*)""[^>]*|""([^""]*)""[^>]*)>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex GeneralEntity = new Regex(@"<!ENTITY\s+([\w.-]+)\s+(?:CDATA\s+)?""([^""]*)""[^>]*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Element = new Regex(@"<!ELEMENT\s+(\([^)]*\)|[\w.-]+)\s+(?:[-O]\s+[-O]\s+)?(.*?)>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Reference = new Regex(@"%([\w.-]+);?");

        private readonly IDtdFileService _fileService;

        public DtdFileImporter(IDtdFileService fileService)
        {
            _fileService = fileService;
        }

        public void Import(string path, DtdContext context)
        {
            var encoding = _fileService.DetectEncoding(path, null, null).First.Encoding;
            string text;
            using (var reader = new StreamReader(_fileService.Open(path), encoding))
            {
                text = reader.ReadToEnd();
            }

            var dtd = Comment.Replace(text, " ");
            foreach (Match entity in ParameterEntity.Matches(dtd))
            {
                var publicId = entity.Groups[2].Value;
                if (publicId.Length > 0)
                {
                    var set = publicId.Contains("Latin 1") ? "ISOLAT1" : publicId.Contains("Symbol") ? "HTMLSYMBOL"
                        : publicId.Contains("Special") ? "HTMLSPECIAL" : entity.Groups[1].Value.ToUpperInvariant();
                    context.EntitySets[set] = true;
                }
            }
            var parameters = ParameterEntity.Matches(dtd).Cast<Match>().Where(m => m.Groups[2].Value.Length == 0)
                .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => g.First().Groups[3].Value);
            for (var pass = 0; pass < 10 && Reference.IsMatch(dtd); pass++)
            {
                dtd = Reference.Replace(dtd, m => parameters.TryGetValue(m.Groups[1].Value, out var value) ? value : string.Empty);
            }

            foreach (Match entity in GeneralEntity.Matches(dtd))
            {
                var character = WebUtility.HtmlDecode(entity.Groups[2].Value);
                if (character.Length == 1)
                {
                    context.EntityMappings[entity.Groups[1].Value] = character;
                }
            }

            foreach (Match element in Element.Matches(dtd))
            {
                foreach (var name in element.Groups[1].Value.Split(new[] { '(', ')', '|', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    context.Elements[name.ToLowerInvariant()] = element.Groups[2].Value.Trim();
                }
            }
            var named = context.Elements.Values.SelectMany(model => Regex.Split(model.ToLowerInvariant(), @"[^\w.-]+")).ToList();
            foreach (var name in context.Elements.Keys.Where(name => !named.Contains(name) && !context.RootNames.Contains(name)).ToList())
            {
                context.RootNames.Add(name);
            }
        }
    }
}
