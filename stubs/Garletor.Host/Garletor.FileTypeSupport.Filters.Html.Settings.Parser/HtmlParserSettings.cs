// Stand-in for the HTML filter's parser settings: its element rules, with the predefined HTML 4 and HTML 5 sets and
// the rules built from a DTD's element declarations. A rule's kind: "structure" (a block that ends a paragraph),
// "inline" (a tag pair in the text), "placeholder" (an empty element in the text) or "protected" (content not
// translated).
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser.Conditions;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    public class HtmlParserSettings : FileTypeSettingsBase
    {
        private static readonly Dictionary<string, string> Html4 = new Dictionary<string, string>
        {
            ["structure"] = "html head title body p div h1 h2 h3 h4 h5 h6 ul ol li dl dt dd table caption tr th td blockquote pre address form fieldset legend select option textarea center noscript",
            ["inline"] = "a b i u em strong span font sub sup small big code cite abbr acronym q s strike tt var kbd samp dfn label button ins del",
            ["placeholder"] = "br img hr input area",
            ["protected"] = "script style",
        };

        private static readonly Dictionary<string, string> Html5 = new Dictionary<string, string>
        {
            ["structure"] = "html head title body p div h1 h2 h3 h4 h5 h6 ul ol li dl dt dd table caption tr th td blockquote pre address form fieldset legend select option textarea noscript article section nav aside header footer main figure figcaption details summary",
            ["inline"] = "a b i u em strong span sub sup small code cite abbr q s var kbd samp dfn label button ins del mark time",
            ["placeholder"] = "br img hr input area wbr",
            ["protected"] = "script style template",
        };

        private static readonly Dictionary<string, string> Formatting = new Dictionary<string, string>
        {
            ["b"] = "Bold", ["strong"] = "Bold", ["i"] = "Italic", ["em"] = "Italic", ["u"] = "Underline", ["sub"] = "Subscript", ["sup"] = "Superscript",
        };

        public ObservableList<HtmlParserElement> Elements { get; } = new ObservableList<HtmlParserElement>();

        public void PopulateHtml4Defaults() => Populate(Html4);

        public void PopulateHtml5Defaults() => Populate(Html5);

        private void Populate(Dictionary<string, string> rules)
        {
            Elements.Clear();
            foreach (var rule in rules)
            {
                foreach (var name in rule.Value.Split(' '))
                {
                    AddElement(name, rule.Key);
                }
            }
        }

        /// <summary>
        /// Adds a rule of the kind for the element (in place of one for the same element); known formatting,
        /// headings' and paragraphs' context and the title (and alt) attribute come with it.
        /// </summary>
        public HtmlParserElement AddElement(string name, string kind)
        {
            name = name.ToLowerInvariant();
            var element = new HtmlParserElement
            {
                Name = name,
                ConditionExpression = new ConditionExpression(name),
                TagType = kind == "placeholder" ? RuleTagType.EmptyTag : RuleTagType.OpenTag,
                SegmentationHint = kind == "inline" || kind == "placeholder" ? SegmentationHint.Include : SegmentationHint.Exclude,
                ContentProtection = kind == "protected" ? ContentProtection.Protected : ContentProtection.Inherit,
            };
            if (Formatting.TryGetValue(name, out var formatting))
            {
                element.Formatting.FormattingItems[formatting] = "True";
            }
            if (name == "p" || name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1]))
            {
                element.ContextInfo = new HtmlContextInformationProperties { Name = name == "p" ? "Paragraph" : "Heading " + name[1], Code = name.ToUpperInvariant() };
            }
            foreach (var attribute in name == "img" || name == "area" || name == "input" ? new[] { "alt", "title" } : new[] { "title" })
            {
                element.Attributes.Add(new HtmlParserAttribute { Name = attribute });
            }

            var existing = Elements.FirstOrDefault(e => e.Name == name && e.ConditionExpression.ConditionPath == name);
            if (existing != null)
            {
                Elements.Remove(existing);
            }
            Elements.Add(element);
            return element;
        }

        /// <summary>
        /// Rules for a DTD's elements (name to content model): EMPTY elements are placeholders, script and style
        /// protected, HTML's inline elements inline, the others structure.
        /// </summary>
        public void AddDtdElements(IDictionary<string, string> contentModels)
        {
            var inline = " " + Html4["inline"] + " " + Html5["inline"] + " ";
            foreach (var element in contentModels)
            {
                var name = element.Key.ToLowerInvariant();
                var kind = element.Value.Trim().ToUpperInvariant() == "EMPTY" ? "placeholder"
                    : name == "script" || name == "style" ? "protected"
                    : inline.Contains(" " + name + " ") ? "inline" : "structure";
                AddElement(name, kind);
            }
        }
    }
}
