// Stand-in for the XML filter's XPath tokenizer: splits an XPath 1.0 expression into tokens, telling name tests
// (prefixed or not) from function names, axis names and operator names by the rules of the XPath 1.0 lexer.
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
    public class XpathTokenizer
    {
        private static readonly string[] Symbols = { "//", "::", "..", "!=", "<=", ">=", "/", "(", ")", "[", "]", ".", "@", ",", "|", "+", "-", "=", "<", ">", "$" };

        public IList<Token> Tokenize(string xpath)
        {
            var tokens = new List<Token>();
            var text = xpath ?? string.Empty;
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }

                var start = i;
                var previous = tokens.Count > 0 ? tokens[tokens.Count - 1] : null;
                if (c == '"' || c == '\'')
                {
                    var end = text.IndexOf(c, i + 1);
                    i = end < 0 ? text.Length : end + 1;
                    tokens.Add(new Token(TokenType.Literal, text.Substring(start, i - start), text.Substring(start, i - start), start));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
                {
                    while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
                    {
                        i++;
                    }
                    tokens.Add(new Token(TokenType.Number, text.Substring(start, i - start), text.Substring(start, i - start), start));
                }
                else if (c == '*')
                {
                    i++;
                    tokens.Add(new Token(EndsOperand(previous) ? TokenType.Operator : TokenType.Wildcard, "*", "*", start));
                }
                else if (IsNameStart(c))
                {
                    var name = ReadName(text, ref i);
                    if (i + 1 < text.Length && text[i] == ':' && text[i + 1] != ':')
                    {
                        i++;
                        var localName = i < text.Length && text[i] == '*' ? text.Substring(i++, 1) : ReadName(text, ref i);
                        tokens.Add(new Token(TokenType.QualifiedNameWithPrefix, name, text.Substring(start, i - start), start, localName));
                        continue;
                    }

                    var next = i;
                    while (next < text.Length && char.IsWhiteSpace(text[next]))
                    {
                        next++;
                    }
                    var type = EndsOperand(previous) ? TokenType.Operator
                        : next < text.Length && text[next] == '(' ? TokenType.FunctionName
                        : next + 1 < text.Length && text[next] == ':' && text[next + 1] == ':' ? TokenType.AxisName
                        : TokenType.Name;
                    tokens.Add(new Token(type, name, name, start));
                }
                else
                {
                    var symbol = Symbols.FirstOrDefault(s => string.CompareOrdinal(text, i, s, 0, s.Length) == 0) ?? c.ToString();
                    i += symbol.Length;
                    tokens.Add(new Token(TokenType.Symbol, symbol, symbol, start));
                }
            }
            return tokens;
        }

        /// <summary>
        /// After a token that ends an operand, "*" multiplies and a name is an operator (and, or, div, mod).
        /// </summary>
        private static bool EndsOperand(Token previous)
        {
            if (previous == null)
            {
                return false;
            }
            switch (previous.TokenType)
            {
                case TokenType.Name:
                case TokenType.QualifiedNameWithPrefix:
                case TokenType.Wildcard:
                case TokenType.Literal:
                case TokenType.Number:
                    return true;
                case TokenType.Symbol:
                    return previous.Text == ")" || previous.Text == "]" || previous.Text == "." || previous.Text == "..";
                default:
                    return false;
            }
        }

        private static bool IsNameStart(char c) => char.IsLetter(c) || c == '_';

        private static string ReadName(string text, ref int i)
        {
            var start = i;
            while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '-' || text[i] == '.'))
            {
                i++;
            }
            return text.Substring(start, i - start);
        }
    }
}
