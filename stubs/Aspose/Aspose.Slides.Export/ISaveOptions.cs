// Stand-in for the Aspose.Slides save options interface.
namespace Aspose.Slides.Export
{
    public interface ISaveOptions
    {
    }
}
