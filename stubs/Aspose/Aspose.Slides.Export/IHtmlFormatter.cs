// Stand-in for the Aspose.Slides HTML formatter interface.
namespace Aspose.Slides.Export
{
    public interface IHtmlFormatter
    {
    }
}
