// Stand-in for the rule import's element-type rules: the element's local name in any namespace.
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers
{
    public class ElementTypeRuleBuilder : IParserRuleBuilder
    {
        public NamespaceUsage NamespaceUsage => NamespaceUsage.Used;

        public string BuildElementSelector(string prefix, string localName) =>
            ElementRuleTypeFormatService.GetElementTypeFormat(localName, null);
    }
}
