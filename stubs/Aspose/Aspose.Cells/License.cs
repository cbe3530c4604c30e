// Stand-in for the Aspose.Cells licence: every licence is refused, so the library stays unlicensed (the
// licence check stays in force).
using System;
using System.IO;

namespace Aspose.Cells
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Cells: the licence is refused.");
        }
    }
}
