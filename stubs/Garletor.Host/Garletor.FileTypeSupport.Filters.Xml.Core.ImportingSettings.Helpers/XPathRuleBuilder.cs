// Stand-in for the rule import's XPath rules: "//name", or "//prefix:name" for an element in a mapped namespace.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers
{
    public class XPathRuleBuilder : IParserRuleBuilder
    {
        public NamespaceUsage NamespaceUsage => NamespaceUsage.NotUsed;

        public string BuildElementSelector(string prefix, string localName) =>
            string.IsNullOrEmpty(prefix) ? "//" + localName : $"//{prefix}:{localName}";
    }
}
