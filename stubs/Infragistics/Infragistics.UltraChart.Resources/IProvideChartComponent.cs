// Stand-in for the chart library's interface of objects attached to a chart component.
namespace Infragistics.UltraChart.Resources
{
    public interface IProvideChartComponent
    {
        IChartComponent ChartComponent { get; set; }
    }
}
