// Stand-in for the HTML filter's kind of tag a parser rule matches: an opening tag with content, or an empty
// element's tag (br, img).
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    public enum RuleTagType
    {
        OpenTag,
        EmptyTag
    }
}
