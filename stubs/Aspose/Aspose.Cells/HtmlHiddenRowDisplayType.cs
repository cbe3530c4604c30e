// Stand-in for the Aspose.Cells display of hidden rows in HTML.
namespace Aspose.Cells
{
    public enum HtmlHiddenRowDisplayType
    {
        Hidden,
        Remove
    }
}
