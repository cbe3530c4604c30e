/*
 * Two parser rule kinds: XPath is 0 and Element is 1.
 */
namespace Filters.UI.Xml2.FileTypeCreator
{
    public enum ParserRuleType
    {
        XPath = 0,
        Element = 1
    }
}
