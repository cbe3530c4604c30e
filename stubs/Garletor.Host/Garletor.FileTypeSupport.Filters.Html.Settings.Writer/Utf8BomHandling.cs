// Stand-in for the HTML filter's choice of how the writer treats the UTF-8 byte order mark of the target.
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
    public enum Utf8BomHandling
    {
        DoNotPreserve,
        AddIfMissing,
        RemoveIfPresent
    }
}
