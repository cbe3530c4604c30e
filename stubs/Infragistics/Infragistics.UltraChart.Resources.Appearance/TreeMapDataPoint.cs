// Stand-in for the chart library's tree-map data point: a size.
namespace Infragistics.UltraChart.Resources.Appearance
{
    public class TreeMapDataPoint : DataPointBase
    {
        public double SizeValue { get; set; }

        public TreeMapDataPoint Clone()
        {
            return (TreeMapDataPoint)MemberwiseClone();
        }
    }
}
