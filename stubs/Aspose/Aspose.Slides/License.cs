// Stand-in for the Aspose.Slides licence: every licence is refused, so the library stays unlicensed (the
// licence check stays in force).
using System;
using System.IO;

namespace Aspose.Slides
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Slides: the licence is refused.");
        }
    }
}
