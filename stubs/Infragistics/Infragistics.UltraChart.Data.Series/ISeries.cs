// Stand-in for the chart library's data series interface.
namespace Infragistics.UltraChart.Data.Series
{
    public interface ISeries
    {
        IProvideDataPoints GetPoints();
    }
}
