// Stand-in for the XML filter's element-type rule format: an element and/or attribute name written as an XPath that
// matches the name in any namespace ("//*[local-name()='para']/@*[local-name()='title']"), and read back.
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
    public static class ElementRuleTypeFormatService
    {
        private static readonly Regex Format = new Regex(@"^//(\*\[local-name\(\)='(?<element>[^']+)'\])?(/?@\*\[local-name\(\)='(?<attribute>[^']+)'\])?$");

        public static string GetElementTypeFormat(string elementName, string attributeName)
        {
            var element = string.IsNullOrEmpty(elementName) ? string.Empty : $"*[local-name()='{elementName}']";
            if (string.IsNullOrEmpty(attributeName))
            {
                return "//" + element;
            }
            return "//" + element + (element.Length > 0 ? "/" : string.Empty) + $"@*[local-name()='{attributeName}']";
        }

        /// <summary>
        /// The element and attribute names of a rule in the element-type format; any other XPath is taken as an
        /// element name as it stands.
        /// </summary>
        public static void GetComponents(string xpath, out string elementName, out string attributeName)
        {
            var match = Format.Match(xpath ?? string.Empty);
            if (!match.Success || match.Length == 2)
            {
                elementName = xpath;
                attributeName = string.Empty;
                return;
            }
            elementName = match.Groups["element"].Value;
            attributeName = match.Groups["attribute"].Value;
        }
    }
}
