/*
 * Holds the filter type id strings for HTML 4 and HTML 5, each in a plain form and an embedded
 * content form.
 */
namespace Filters.UI.Html.Constants
{
    internal static class FilterTypeDefinitionConstants
    {
        public const string Html4FilterTypeId = "Html 4 2.0.0.0";
        public const string Html5FilterTypeId = "Html 5 2.0.0.0";

        public const string Html4EmbeddedFilterTypeId = "Html Embedded Content 4 2.0.0.0";
        public const string Html5EmbeddedFilterTypeId = "Html Embedded Content 5 2.0.0.0";
    }
}
