// Stand-in for the kinds of token of the XML filter's XPath tokenizer. A prefixed name ("a:item", "a:*") is one token
// whose value is its prefix; callers name that kind QualifiedNameWithPrefix or Prefix.
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
    public enum TokenType
    {
        Name,
        QualifiedNameWithPrefix,
        Prefix = QualifiedNameWithPrefix,
        Wildcard,
        FunctionName,
        AxisName,
        Operator,
        Literal,
        Number,
        Symbol
    }
}
