// Stand-in for the Aspose.Imaging image: the library has no licence here, so no image can be loaded.
using System;
using System.IO;
using Aspose.Imaging.ImageOptions;

namespace Aspose.Imaging
{
    public abstract class Image : IDisposable
    {
        public static Image Load(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Imaging: no licence is set; the image cannot be loaded.");
        }

        public void Save(Stream stream, ImageOptionsBase options)
        {
            throw new InvalidOperationException("Aspose.Imaging: no licence is set.");
        }

        public void Dispose()
        {
        }
    }
}
