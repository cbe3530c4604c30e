// Stand-in for the HTML filter's attribute rule: an attribute of the element whose value is translatable or not.
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    public class HtmlParserAttribute
    {
        public string Name { get; set; }

        public ContentProtection ContentProtection { get; set; } = ContentProtection.TranslatableContent;
    }
}
