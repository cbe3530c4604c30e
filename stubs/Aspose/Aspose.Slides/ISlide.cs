// Stand-in for an Aspose.Slides slide: its shapes.
using System.Collections.Generic;

namespace Aspose.Slides
{
    public interface ISlide
    {
        IList<IShape> Shapes { get; }
    }
}
