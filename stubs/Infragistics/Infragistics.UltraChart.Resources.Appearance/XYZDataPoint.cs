// Stand-in for the chart library's three-dimensional data point.
namespace Infragistics.UltraChart.Resources.Appearance
{
    public class XYZDataPoint : DataPointBase
    {
        public double ValueX { get; set; }

        public double ValueY { get; set; }

        public double ValueZ { get; set; }
    }
}
