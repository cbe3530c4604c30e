// Stand-in for the Aspose.Slides presentation: the library has no licence here, so no presentation can be opened.
using System;
using System.Collections.Generic;
using Aspose.Slides.Export;

namespace Aspose.Slides
{
    public class Presentation : IDisposable
    {
        public Presentation(string file)
        {
            throw new InvalidOperationException("Aspose.Slides: no licence is set; " + file + " cannot be opened.");
        }

        public IList<ISlide> Slides { get; } = new List<ISlide>();

        public void Save(string file, SaveFormat format, ISaveOptions options)
        {
            throw new InvalidOperationException("Aspose.Slides: no licence is set.");
        }

        public void Dispose()
        {
        }
    }
}
