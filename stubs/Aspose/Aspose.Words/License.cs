// Stand-in for the Aspose.Words licence: every licence is refused, so the library stays unlicensed (the
// licence check stays in force).
using System;
using System.IO;

namespace Aspose.Words
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Words: the licence is refused.");
        }
    }
}
