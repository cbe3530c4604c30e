// Stand-in for the HTML filter's choice of how the writer treats the language attributes of the target.
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
    public enum XmlLanguageHandling
    {
        Change,
        ChangeAll,
        DoNotChange
    }
}
