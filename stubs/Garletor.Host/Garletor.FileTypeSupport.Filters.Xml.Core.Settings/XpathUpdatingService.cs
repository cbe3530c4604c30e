// Stand-in for the XML filter's XPath rewriting for the rule dialog: element-type name tests
// ("*[local-name()='x']") to plain names, and adding or removing namespace prefixes on the element name tests.
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
    public class XpathUpdatingService
    {
        private static readonly Regex LocalNameTest = new Regex(@"\*\[\s*local-name\(\)\s*=\s*['""]([^'""]+)['""]\s*\]");
        private readonly XpathTokenizer _tokenizer = new XpathTokenizer();

        public bool IsElementRule(string xpath) => !string.IsNullOrEmpty(xpath) && LocalNameTest.IsMatch(xpath);

        public string SimplifyFromElementRule(string xpath) => LocalNameTest.Replace(xpath ?? string.Empty, "$1");

        public bool HasAnyPrefix(string xpath) => _tokenizer.Tokenize(xpath).Any(t => t.TokenType == TokenType.QualifiedNameWithPrefix);

        public bool CanAddPrefixes(string xpath) => ElementNameTests(xpath).Any();

        public string AppendPrefix(string xpath, string prefix)
        {
            var result = new StringBuilder(xpath);
            foreach (var token in ElementNameTests(xpath).Reverse())
            {
                result.Insert(token.Start, prefix + ":");
            }
            return result.ToString();
        }

        public string RemoveAllPrefixes(string xpath)
        {
            var result = new StringBuilder(xpath);
            foreach (var token in _tokenizer.Tokenize(xpath).Where(t => t.TokenType == TokenType.QualifiedNameWithPrefix).Reverse())
            {
                result.Remove(token.Start, token.Value.Length + 1);
            }
            return result.ToString();
        }

        /// <summary>The unprefixed name tests that select elements (not attributes).</summary>
        private Token[] ElementNameTests(string xpath)
        {
            var tokens = _tokenizer.Tokenize(xpath);
            return tokens.Where((t, i) => t.TokenType == TokenType.Name && (i == 0 || !IsAttributeStep(tokens, i))).ToArray();
        }

        private static bool IsAttributeStep(System.Collections.Generic.IList<Token> tokens, int index)
        {
            var previous = tokens[index - 1];
            return previous.Text == "@" || (previous.Text == "::" && index > 1 && tokens[index - 2].Text == "attribute");
        }
    }
}
