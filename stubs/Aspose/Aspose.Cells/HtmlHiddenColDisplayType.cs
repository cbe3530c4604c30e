// Stand-in for the Aspose.Cells display of hidden columns in HTML.
namespace Aspose.Cells
{
    public enum HtmlHiddenColDisplayType
    {
        Hidden,
        Remove
    }
}
