// Stand-in for the chart library's two-dimensional data point.
namespace Infragistics.UltraChart.Resources.Appearance
{
    public class XYDataPoint : DataPointBase
    {
        public XYDataPoint Clone()
        {
            return (XYDataPoint)MemberwiseClone();
        }
    }
}
