// Stand-in for the Aspose.Pdf licence: every licence is refused, so the library stays unlicensed (the
// licence check stays in force).
using System;
using System.IO;

namespace Aspose.Pdf
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Pdf: the licence is refused.");
        }
    }
}
