// Stand-in for the Aspose.Diagram licence: every licence is refused, so the library stays unlicensed (the
// licence check stays in force).
using System;
using System.IO;

namespace Aspose.Diagram
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Diagram: the licence is refused.");
        }
    }
}
