// Stand-in for the chart library's base of a series' data settings: the data source the series binds to.
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data
{
    public class SeriesDataAppearance
    {
        public SeriesDataAppearance(IChartComponent chartComponent)
        {
            ChartComponent = chartComponent;
        }

        public IChartComponent ChartComponent { get; set; }

        public object DataSource { get; set; }
    }
}
