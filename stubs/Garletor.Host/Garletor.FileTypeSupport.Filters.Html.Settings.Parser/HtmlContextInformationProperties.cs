// Stand-in for the HTML filter's context information of a parser rule: the context a matched element gives its
// text (name and code, e.g. "Heading 1" and "H1").
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    public class HtmlContextInformationProperties
    {
        public string Name { get; set; } = string.Empty;

        public string Code { get; set; } = string.Empty;

        public string GetContextInfoDescription() => Name.Length == 0 ? string.Empty : $"{Name} ({Code})";
    }
}
