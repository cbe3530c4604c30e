// Stand-in for the writer settings of HTML embedded in another file type (same values as the HTML writer's).
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
    public class EmbeddedWriterSettings : WriterSettings
    {
    }
}
