// Stand-in for the chart library's cache levels that an invalidation names.
namespace Infragistics.UltraChart.Shared.Styles
{
    public enum CacheLevel
    {
        LayerLevelCache
    }
}
