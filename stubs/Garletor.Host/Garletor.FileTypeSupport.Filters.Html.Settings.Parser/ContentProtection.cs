// Stand-in for the HTML filter's translatability of a parser rule's content.
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    public enum ContentProtection
    {
        Inherit,
        Protected,
        TranslatableContent
    }
}
