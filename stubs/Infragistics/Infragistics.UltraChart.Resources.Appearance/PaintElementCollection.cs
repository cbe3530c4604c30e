// Stand-in for the chart library's collection of paint elements (a series' palette), attached to a chart component.
using System.Collections;

namespace Infragistics.UltraChart.Resources.Appearance
{
    public class PaintElementCollection : CollectionBase
    {
        public PaintElementCollection(IChartComponent component)
        {
            Component = component;
        }

        public IChartComponent Component { get; set; }
    }
}
