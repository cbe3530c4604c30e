// Stand-in for an Aspose.Cells worksheet: its charts.
using System.Collections;

namespace Aspose.Cells
{
    public class Worksheet
    {
        public IList Charts { get; } = new ArrayList();
    }
}
