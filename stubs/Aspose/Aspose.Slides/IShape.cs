// Stand-in for an Aspose.Slides shape.
namespace Aspose.Slides
{
    public interface IShape
    {
    }
}
