// Stand-in for the HTML filter's choice of how the writer treats the meta charset of the target.
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
    public enum MetaCharHandling
    {
        Change,
        ChangeIfPresent,
        DoNotChange
    }
}
