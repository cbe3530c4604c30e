// Stand-in for how an XML file type uses namespaces: XPath rules with prefixes mapped on the namespaces page (NotUsed,
// which callers also name NoNamespaces), element-type rules (Used), mappings edited by hand (Manual) or every
// namespace of the document kept as it is (PreserveAll).
namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public enum NamespaceUsage
    {
        NotUsed,
        NoNamespaces = NotUsed,
        Used,
        Manual,
        PreserveAll
    }
}
