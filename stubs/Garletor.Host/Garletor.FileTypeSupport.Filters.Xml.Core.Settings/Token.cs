// Stand-in for a token of the XML filter's XPath tokenizer: its kind, its value (the prefix of a prefixed name, else
// its text), the local part of a name and where its text stands in the expression.
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
    public class Token
    {
        public Token(TokenType tokenType, string value, string text, int start, string localName = null)
        {
            TokenType = tokenType;
            Value = value;
            Text = text;
            Start = start;
            LocalName = localName ?? text;
        }

        public TokenType TokenType { get; }

        public string Value { get; }

        public string Text { get; }

        public int Start { get; }

        public string LocalName { get; }
    }
}
