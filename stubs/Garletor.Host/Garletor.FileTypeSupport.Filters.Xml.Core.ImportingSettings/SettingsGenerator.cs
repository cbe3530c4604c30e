// Stand-in for the XML filter's rule import: builds parser rules, namespace mappings, detection rules and element
// metadata from sample XML files, XSD schemas and DTDs, or takes them from a saved settings file (*.sdlftsettings).
// An element found inside mixed content becomes an inline (within text) rule, any other element a structure
// (translate) rule, translated where it holds text. Problems are collected as error and warning messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
    /// <summary>
    /// Each ImportSettings call clears the error and warning lists and fills them again, so read
    /// ErrorMessages and WarningMessages after an import and before the next one. The facts from
    /// all files of one call are gathered in one Found and turned into rules only once, at the end.
    /// </summary>
    public class SettingsGenerator
    {
        private const string XsdNamespace = "http://www.w3.org/2001/XMLSchema";
        private const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// Singleline lets a comment span lines, and the lazy .*? ends each match at the first
        /// "--&gt;", so the text between two separate comments is kept.
        /// </summary>
        private static readonly Regex DtdComment = new Regex("<!--.*?-->", RegexOptions.Singleline);
        /// <summary>
        /// The name runs up to whitespace or '&gt;', and the content runs up to the first '&gt;';
        /// "&lt;!ELEMENT p (#PCDATA|b|i)*&gt;" gives the name "p" and the content "(#PCDATA|b|i)*".
        /// </summary>
        private static readonly Regex DtdElement = new Regex(@"<!ELEMENT\s+(?<name>[^\s>]+)\s+(?<content>[^>]*)>");
        private static readonly Regex DtdAttributeList = new Regex(@"<!ATTLIST\s+(?<name>[^\s>]+)(?<definitions>[^>]*)>");
        /// <summary>
        /// Matches an attribute name followed by its type keyword or enumeration; in " href CDATA
        /// #REQUIRED lang (en|de) 'en'" it finds "href CDATA" and "lang (en|de)", skipping the
        /// default declarations.
        /// </summary>
        private static readonly Regex DtdAttribute = new Regex(@"(?<name>[^\s()|]+)\s+(CDATA|ID|IDREFS?|ENTITY|ENTITIES|NMTOKENS?|NOTATION\s*\([^)]*\)|\([^)]*\))");

        private readonly IFileSystemService _fileSystemService;
        private readonly IXmlNodeReaderFactory _xmlNodeReaderFactory;
        private readonly IParserRuleBuilder _parserRuleBuilder;
        private readonly List<string> _errors = new List<string>();
        private readonly List<string> _warnings = new List<string>();

        /// <summary>
        /// The rule builder decides both the selector form of each rule and the namespace usage
        /// that Build writes to the namespace settings.
        /// </summary>
        public SettingsGenerator(IFileSystemService fileSystemService, IXmlNodeReaderFactory xmlNodeReaderFactory, IParserRuleBuilder parserRuleBuilder)
        {
            _fileSystemService = fileSystemService;
            _xmlNodeReaderFactory = xmlNodeReaderFactory;
            _parserRuleBuilder = parserRuleBuilder;
        }

        /// <summary>
        /// Gives an empty string when the last import had no errors.
        /// </summary>
        public string ErrorMessages() => string.Join(Environment.NewLine, _errors);

        public string WarningMessages() => string.Join(Environment.NewLine, _warnings);

        /// <summary>
        /// Files are read in the given order into one shared Found, and rules are built only after
        /// the last file. A missing file, or one that raises an XmlException, adds an error and is
        /// skipped. The extension is compared in lower case, so ".XSD" counts as a schema, and
        /// every extension not matched here, ".xml" included, is read as a sample document.
        /// </summary>
        public GeneratedSettings ImportSettings(string[] fileNames)
        {
            _errors.Clear();
            _warnings.Clear();
            var settings = new GeneratedSettings();
            var found = new Found();
            foreach (var fileName in fileNames)
            {
                if (!_fileSystemService.FileExists(fileName))
                {
                    _errors.Add($"{fileName}: the file does not exist.");
                    continue;
                }

                // Elements counts distinct element keys, so a file whose elements were all seen in
                // earlier files still gets the "no new elements" warning; two copies of the same
                // sample give the warning for the second.
                var elementsBefore = found.Elements.Count;
                try
                {
                    switch (Path.GetExtension(fileName).ToLowerInvariant())
                    {
                        case ".sdlftsettings":
                            ReadSettingsFile(fileName, settings);
                            // Inside the switch, continue moves on to the next file, so a settings
                            // file never gets the "no new elements" warning.
                            continue;
                        case ".xsd":
                            ReadSchema(fileName, found);
                            break;
                        case ".dtd":
                            ReadDtd(fileName, found);
                            break;
                        default:
                            ReadSample(fileName, found);
                            break;
                    }
                }
                catch (XmlException exception)
                {
                    // Only an XmlException becomes a message; any other exception leaves
                    // ImportSettings.
                    _errors.Add($"{fileName}: {exception.Message}");
                    continue;
                }

                if (found.Elements.Count == elementsBefore)
                {
                    _warnings.Add($"{fileName}: no new elements were found.");
                }
            }

            if (found.Elements.Count > 0)
            {
                // Build adds its rules to the lists as they stand, so they come after whatever a
                // settings file read earlier put there.
                Build(found, settings);
            }
            return settings;
        }

        private void Build(Found found, GeneratedSettings settings)
        {
            var parser = settings.XmlParserRulesSettings;
            foreach (var element in found.Elements.Values)
            {
                // Found.Element maps every non-null namespace before it stores the element, so
                // this lookup finds a prefix.
                var prefix = element.NamespaceUri == null ? null : found.Prefixes[element.NamespaceUri];
                // The XPath builder gives "//ns:p" for an element p in a default namespace mapped
                // to "ns". The element-type builder ignores the prefix.
                var selector = _parserRuleBuilder.BuildElementSelector(prefix, element.LocalName);
                if (element.IsInline)
                {
                    parser.WithinTextRules.Add(new XmlParserWithinTextRule(selector, "yes", "yes", new XmlContextProperties()));
                }
                else
                {
                    // An element that never held text gets "inherit", so it takes its
                    // translatability from the enclosing element.
                    parser.TranslateRules.Add(new XmlParserTranslateRule(selector, element.HasText ? "yes" : "inherit", "yes", new XmlContextProperties()));
                }

                // The value is the string "true" only for an element that was inline and never had
                // a child node. In "<p>Line<br/>next</p>", br gets "true".
                var metadata = new ElementImportMetadata { Name = element.LocalName, IsInlinePlaceholder = (element.IsInline && !element.HasContent).ToString().ToLowerInvariant() };
                metadata.AttributeNames.AddRange(element.Attributes);
                settings.Metadata.Elements.Add(metadata);
            }

            var namespaces = settings.NamespaceMappings;
            // The element-type builder gives Used and the XPath builder gives NotUsed, matching
            // the selectors built above.
            namespaces.NamespaceUsage = _parserRuleBuilder.NamespaceUsage;
            foreach (var mapping in found.Prefixes)
            {
                // Passes the prefix, then the URI, then whether the namespace was mapped without a
                // prefix of its own.
                namespaces.Namespaces.Add(new XmlNamespace(mapping.Value, mapping.Key, found.DefaultNamespaces.Contains(mapping.Key)));
            }

            var detection = settings.DetectionSettings;
            // Each sample adds its root name again, so the found lists can hold duplicates.
            // AddDistinct drops them, along with values the lists already hold.
            AddDistinct(detection.RootElementNames, found.RootElements);
            AddDistinct(detection.DocTypeNames, found.DocTypes);
            AddDistinct(detection.SchemaLocations, found.SchemaLocations);
            AddDistinct(detection.Namespaces, found.RootNamespaces);
        }

        private static void AddDistinct(ObservableList<string> list, IEnumerable<string> values)
        {
            // Where is evaluated lazily after each Add, so a value repeated within values is also
            // added only once.
            foreach (var value in values.Where(v => !list.Contains(v)))
            {
                list.Add(value);
            }
        }

        /// <summary>A saved settings file: every kind of settings is taken from its first settings group.</summary>
        private void ReadSettingsFile(string fileName, GeneratedSettings settings)
        {
            ISettingsBundle bundle;
            using (var stream = _fileSystemService.OpenRead(fileName))
            using (var reader = _xmlNodeReaderFactory.CreateReader(stream))
            {
                bundle = SettingsUtil.DeserializeSettingsBundle(reader, null);
            }
            // A bundle with no groups gives null here.
            var groupId = bundle.SettingsGroupIds.FirstOrDefault();
            if (groupId == null)
            {
                _warnings.Add($"{fileName}: the settings file holds no settings.");
                return;
            }
            // Metadata, entity and writer settings are not read from the file and stay at their
            // defaults.
            settings.XmlParserRulesSettings.PopulateFromSettingsBundle(bundle, groupId);
            settings.NamespaceMappings.PopulateFromSettingsBundle(bundle, groupId);
            settings.DetectionSettings.PopulateFromSettingsBundle(bundle, groupId);
            settings.WhitespaceSettings.PopulateFromSettingsBundle(bundle, groupId);
            settings.ValidationSettings.PopulateFromSettingsBundle(bundle, groupId);
            settings.EmbeddedContentSettings.PopulateFromSettingsBundle(bundle, groupId);
            settings.EmbeddedContentRegexSettings.PopulateFromSettingsBundle(bundle, groupId);
            settings.PreviewSettings.PopulateFromSettingsBundle(bundle, groupId);
            settings.QuickInsertsSettings.PopulateFromSettingsBundle(bundle, groupId);
        }

        private XmlDocument Load(string fileName)
        {
            var document = new XmlDocument { XmlResolver = null };
            using (var stream = _fileSystemService.OpenRead(fileName))
            using (var reader = _xmlNodeReaderFactory.CreateReader(stream))
            {
                document.Load(reader);
            }
            return document;
        }

        private void ReadSample(string fileName, Found found)
        {
            var document = Load(fileName);
            var root = document.DocumentElement;
            found.RootElements.Add(root.LocalName);
            if (!string.IsNullOrEmpty(root.NamespaceURI))
            {
                found.RootNamespaces.Add(root.NamespaceURI);
            }
            if (document.DocumentType != null)
            {
                found.DocTypes.Add(document.DocumentType.Name);
            }
            // GetAttribute returns an empty string when the attribute is missing.
            var schemaLocation = root.GetAttribute("noNamespaceSchemaLocation", XsiNamespace);
            if (schemaLocation.Length == 0)
            {
                // schemaLocation holds pairs of a namespace and a location, and the last token is
                // the location of the last pair: "urn:a a.xsd" gives "a.xsd". An absent attribute
                // splits into no tokens, so the result is the empty string.
                schemaLocation = root.GetAttribute("schemaLocation", XsiNamespace).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;
            }
            if (schemaLocation.Length > 0)
            {
                found.SchemaLocations.Add(schemaLocation);
            }

            foreach (XmlElement element in document.SelectNodes("//*"))
            {
                var info = found.Element(element.LocalName, string.IsNullOrEmpty(element.NamespaceURI) ? null : element.NamespaceURI, element.Prefix);
                foreach (XmlAttribute attribute in element.Attributes)
                {
                    if (attribute.Prefix == "xmlns" || attribute.Name == "xmlns")
                    {
                        // "xmlns:x" maps its URI to "x", and a bare "xmlns" maps it as a default
                        // namespace. A URI already mapped keeps its first prefix.
                        found.MapNamespace(attribute.Value, attribute.Prefix == "xmlns" ? attribute.LocalName : null);
                    }
                    else if (attribute.NamespaceURI != XsiNamespace && !info.Attributes.Contains(attribute.Name))
                    {
                        info.Attributes.Add(attribute.Name);
                    }
                }

                // Only a text or CDATA child holding more than whitespace counts, so whitespace
                // between child elements does not make an element a text element.
                var text = element.ChildNodes.Cast<XmlNode>().Any(n => (n is XmlText || n is XmlCDataSection) && n.Value.Trim().Length > 0);
                info.HasText |= text;
                // Any child node, a comment included, counts as content.
                info.HasContent |= element.HasChildNodes;
                // The element children of an element with text are in mixed content and become
                // inline. In "<p>Click <b>OK</b></p>", b is inline. The flag is never cleared, so
                // an element that is inline in any file gets only a within-text rule.
                if (text)
                {
                    foreach (var child in element.ChildNodes.OfType<XmlElement>())
                    {
                        found.Element(child.LocalName, string.IsNullOrEmpty(child.NamespaceURI) ? null : child.NamespaceURI, child.Prefix).IsInline = true;
                    }
                }
            }
        }

        private void ReadSchema(string fileName, Found found)
        {
            var document = Load(fileName);
            var namespaces = new XmlNamespaceManager(document.NameTable);
            // Binds "xs" for the XPath queries below, whatever prefix the schema itself uses.
            namespaces.AddNamespace("xs", XsdNamespace);
            var schema = document.DocumentElement;
            var targetNamespace = schema.GetAttribute("targetNamespace");
            string namespaceUri = null;
            if (targetNamespace.Length > 0)
            {
                namespaceUri = targetNamespace;
                // The target namespace has no prefix here, so it is mapped as a default namespace,
                // "ns" or the next free name.
                found.MapNamespace(targetNamespace, null);
                found.RootNamespaces.Add(targetNamespace);
            }

            // Refs such as "tns:chapter" are kept by local name only. A top-level declaration
            // named by no ref counts as a root: with global book and chapter, where book refers to
            // chapter, only book is a root.
            var referenced = new HashSet<string>(document.SelectNodes("//xs:element/@ref", namespaces).Cast<XmlNode>().Select(n => LocalName(n.Value)));
            foreach (XmlElement declaration in document.SelectNodes("//xs:element[@name]", namespaces))
            {
                var name = declaration.GetAttribute("name");
                // Every declared element, local or global, is stored under the target namespace,
                // and declarations sharing a name merge into one entry.
                var info = found.Element(name, namespaceUri, null);
                if (declaration.ParentNode == schema && !referenced.Contains(name))
                {
                    found.RootElements.Add(name);
                }

                var complexType = (XmlElement)declaration.SelectSingleNode("xs:complexType", namespaces);
                var type = declaration.GetAttribute("type");
                // A type that starts with the prefix bound here to the XSD namespace is taken as
                // built-in. Any other type is looked up by local name among the schema's top-level
                // named complex types, and a named simple type finds none.
                if (complexType == null && type.Length > 0 && !type.StartsWith(namespaces.LookupPrefix(XsdNamespace) ?? "xs:"))
                {
                    complexType = (XmlElement)schema.SelectSingleNode($"xs:complexType[@name='{LocalName(type)}']", namespaces);
                }
                if (complexType == null)
                {
                    // A simple type (or no type at all) holds text.
                    info.HasText = true;
                    // Setting HasContent as well keeps such an element from ever becoming an
                    // inline placeholder.
                    info.HasContent = true;
                    continue;
                }

                // The element whose declaration holds the type: the declaration itself, or none for a named top-level type.
                var owner = complexType.SelectSingleNode("ancestor::xs:element[1]", namespaces);
                // Only the exact value "true" sets mixed.
                var mixed = complexType.GetAttribute("mixed") == "true";
                // simpleContent means text, possibly with attributes.
                info.HasText |= mixed || complexType.SelectSingleNode("xs:simpleContent", namespaces) != null;
                foreach (XmlElement attribute in complexType.SelectNodes(".//xs:attribute[@name]", namespaces))
                {
                    // The nearest enclosing element declaration must be the owner, so attributes
                    // of nested local elements are left to those elements. For a named top-level
                    // type both sides are null.
                    if (!info.Attributes.Contains(attribute.GetAttribute("name")) && attribute.SelectSingleNode("ancestor::xs:element[1]", namespaces) == owner)
                    {
                        info.Attributes.Add(attribute.GetAttribute("name"));
                    }
                }
                // This keeps the direct child declarations, by name or by ref, and leaves out the
                // grandchildren declared inside them.
                var children = complexType.SelectNodes(".//xs:element", namespaces).Cast<XmlElement>()
                    .Where(child => child.SelectSingleNode("ancestor::xs:element[1]", namespaces) == owner).ToList();
                info.HasContent |= mixed || children.Count > 0 || info.HasText;
                if (mixed)
                {
                    foreach (var child in children)
                    {
                        // A child declared by ref has its prefix stripped and is stored under this
                        // schema's target namespace.
                        found.Element(LocalName(child.HasAttribute("name") ? child.GetAttribute("name") : child.GetAttribute("ref")), namespaceUri, null).IsInline = true;
                    }
                }
            }
        }

        /// <summary>
        /// The DTD is read as text with regular expressions, so it raises no XmlException. A file
        /// with no matching declarations only yields the "no new elements" warning. DTD elements
        /// have no namespace.
        /// </summary>
        private void ReadDtd(string fileName, Found found)
        {
            string text;
            using (var reader = new StreamReader(_fileSystemService.OpenRead(fileName)))
            {
                // Comments are removed first, so declarations inside them are not read.
                text = DtdComment.Replace(reader.ReadToEnd(), string.Empty);
            }

            var named = new HashSet<string>();
            foreach (Match declaration in DtdElement.Matches(text))
            {
                var content = declaration.Groups["content"].Value.Trim();
                // Collects every name used in any content model: "(title, chapter+)" adds "title"
                // and "chapter". The stray tokens, such as "" or "#PCDATA", never match an element
                // name.
                named.UnionWith(content.Split('(', ')', '|', '*', '+', '?', ',', ' ', '\t', '\r', '\n'));
                var info = found.Element(declaration.Groups["name"].Value, null, null);
                info.HasText |= content.Contains("#PCDATA") || content == "ANY";
                // Only the EMPTY model leaves an element without content. ANY counts as both text
                // and content.
                info.HasContent |= content != "EMPTY";
                if (content.Contains("#PCDATA"))
                {
                    // In a mixed model such as "(#PCDATA|b|i)*", every name other than #PCDATA is
                    // inline: here b and i.
                    foreach (var child in content.Split('(', ')', '|', '*', ',', ' ', '\t', '\r', '\n').Where(n => n.Length > 0 && n != "#PCDATA"))
                    {
                        found.Element(child, null, null).IsInline = true;
                    }
                }
            }
            // The declared elements no content model names are the document's root elements.
            found.RootElements.AddRange(DtdElement.Matches(text).Cast<Match>().Select(m => m.Groups["name"].Value).Where(name => !named.Contains(name)));
            foreach (Match list in DtdAttributeList.Matches(text))
            {
                // An ATTLIST for an element with no ELEMENT declaration still creates that
                // element.
                var info = found.Element(list.Groups["name"].Value, null, null);
                foreach (Match attribute in DtdAttribute.Matches(list.Groups["definitions"].Value))
                {
                    if (!info.Attributes.Contains(attribute.Groups["name"].Value))
                    {
                        info.Attributes.Add(attribute.Groups["name"].Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the part after the first colon, or the whole string when there is none, since
        /// IndexOf gives -1. "tns:chapter" gives "chapter".
        /// </summary>
        private static string LocalName(string qualifiedName) => qualifiedName.Substring(qualifiedName.IndexOf(':') + 1);

        /// <summary>What the files told of the document type so far.</summary>
        private class Found
        {
            /// <summary>
            /// Keyed by namespace, '|' and local name. No namespace gives "|p", and namespace u
            /// gives "u|p".
            /// </summary>
            public readonly Dictionary<string, FoundElement> Elements = new Dictionary<string, FoundElement>();
            /// <summary>
            /// Maps each namespace URI to its prefix; the first mapping of a URI wins.
            /// </summary>
            public readonly Dictionary<string, string> Prefixes = new Dictionary<string, string>();
            /// <summary>
            /// The URIs first mapped without a prefix.
            /// </summary>
            public readonly HashSet<string> DefaultNamespaces = new HashSet<string>();
            /// <summary>
            /// Like the three lists below, this can hold repeats from several files; Build drops
            /// them.
            /// </summary>
            public readonly List<string> RootElements = new List<string>();
            public readonly List<string> RootNamespaces = new List<string>();
            public readonly List<string> DocTypes = new List<string>();
            public readonly List<string> SchemaLocations = new List<string>();

            public FoundElement Element(string localName, string namespaceUri, string prefix)
            {
                if (namespaceUri != null)
                {
                    // An empty prefix is passed on as null, so an unprefixed namespace is mapped
                    // as a default one.
                    MapNamespace(namespaceUri, string.IsNullOrEmpty(prefix) ? null : prefix);
                }
                var key = namespaceUri + "|" + localName;
                if (!Elements.TryGetValue(key, out var element))
                {
                    // The entry is created on first mention, whether the element was visited or
                    // only named as a child or in a content model.
                    Elements[key] = element = new FoundElement { LocalName = localName, NamespaceUri = namespaceUri };
                }
                return element;
            }

            /// <summary>Maps the namespace to its prefix; a default namespace gets "ns" (or "ns1", ...).</summary>
            public void MapNamespace(string namespaceUri, string prefix)
            {
                // Keeps the first prefix of a URI and ignores an empty URI.
                if (namespaceUri.Length == 0 || Prefixes.ContainsKey(namespaceUri))
                {
                    return;
                }
                if (prefix == null)
                {
                    DefaultNamespaces.Add(namespaceUri);
                    prefix = "ns";
                    // Takes the first free name: a first default namespace gets "ns" and a second
                    // gets "ns1", as does a default namespace when "ns" is already taken by an
                    // explicit prefix.
                    for (var i = 1; Prefixes.ContainsValue(prefix); i++)
                    {
                        prefix = "ns" + i;
                    }
                }
                Prefixes[namespaceUri] = prefix;
            }
        }

        /// <summary>
        /// Its flags only ever go from false to true, so what any file shows about an element holds
        /// for the whole import.
        /// </summary>
        private class FoundElement
        {
            public string LocalName;
            public string NamespaceUri;
            public bool IsInline;
            public bool HasText;
            /// <summary>
            /// True once the element had any child node or text. An inline element without it
            /// becomes a placeholder.
            /// </summary>
            public bool HasContent;
            public readonly List<string> Attributes = new List<string>();
        }
    }
}
