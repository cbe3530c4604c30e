// Stand-in for the Aspose.Cells workbook: the library has no licence here, so no workbook can be opened.
using System;
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class Workbook : IDisposable
    {
        public Workbook(string file)
        {
            throw new InvalidOperationException("Aspose.Cells: no licence is set; " + file + " cannot be opened.");
        }

        public IList<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public void Save(string file, HtmlSaveOptions options)
        {
            throw new InvalidOperationException("Aspose.Cells: no licence is set.");
        }

        public void Dispose()
        {
        }
    }
}
