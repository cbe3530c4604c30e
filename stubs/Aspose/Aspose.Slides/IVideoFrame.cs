// Stand-in for an Aspose.Slides video frame shape.
namespace Aspose.Slides
{
    public interface IVideoFrame : IShape
    {
    }
}
