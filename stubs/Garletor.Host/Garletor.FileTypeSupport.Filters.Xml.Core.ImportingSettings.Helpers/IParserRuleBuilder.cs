// Stand-in for how the rule import writes the selector of an element's rule: as an XPath or in the element-type form.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers
{
    public interface IParserRuleBuilder
    {
        /// <summary>The namespace usage of the rules it writes.</summary>
        NamespaceUsage NamespaceUsage { get; }

        /// <summary>The selector of the element with this local name, whose namespace is mapped to the prefix (null: no namespace).</summary>
        string BuildElementSelector(string prefix, string localName);
    }
}
