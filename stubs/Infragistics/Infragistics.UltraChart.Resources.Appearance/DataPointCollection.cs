// Stand-in for the chart library's bindable collection of data points: adding or removing a point invalidates
// the chart component it is attached to, unless updates are switched off.
using System.Collections;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
    public abstract class DataPointCollection : IProvideDataPoints, IProvideChartComponent
    {
        private bool noUpdate;

        protected DataPointCollection(IChartComponent chartComponent)
        {
            ChartComponent = chartComponent;
        }

        public IChartComponent ChartComponent { get; set; }

        public int Count => List.Count;

        public DataPointBase this[int index] => (DataPointBase)List[index];

        protected ArrayList List { get; } = new ArrayList();

        public void CopyTo(DataPointBase[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public void Remove(DataPointBase point)
        {
            List.Remove(point);
            Changed();
        }

        public void SetNoUpdate(bool noUpdate)
        {
            this.noUpdate = noUpdate;
        }

        protected int AddPoint(DataPointBase point)
        {
            int index = List.Add(point);
            Changed();
            return index;
        }

        protected abstract DataPointCollection OnClone();

        protected abstract object OnAddNew();

        private void Changed()
        {
            if (!noUpdate && ChartComponent != null)
                ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
        }
    }
}
