// Stand-in for the chart library's type converter of objects held in chart collections.
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Editor
{
    public class ChartCollectionObjectConverter : ExpandableObjectConverter
    {
    }
}
