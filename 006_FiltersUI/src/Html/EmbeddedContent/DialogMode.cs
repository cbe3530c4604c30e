/*
 * Add and Edit modes for a dialog, with the explicit values 0 and 1.
 */
namespace Filters.UI.Html.EmbeddedContent
{
    public enum DialogMode
    {
        Add = 0,
        Edit = 1
    }
}
