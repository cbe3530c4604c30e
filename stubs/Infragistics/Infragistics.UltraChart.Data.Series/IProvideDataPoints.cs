// Stand-in for the chart library's interface of a series' point source.
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
    public interface IProvideDataPoints
    {
        int Count { get; }

        DataPointBase this[int index] { get; }
    }
}
