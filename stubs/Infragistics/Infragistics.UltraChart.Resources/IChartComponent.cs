// Stand-in for the chart library's chart component: the chart that series and point collections invalidate.
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
    public interface IChartComponent
    {
        void Invalidate(CacheLevel level);
    }
}
