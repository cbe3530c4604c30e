/*
 * Tests a series base class through a small tree-map series bound to a DataTable. A change to the
 * table's rows must invalidate the chart exactly once. Rebinding must replace the bound points
 * while keeping a point added by hand. Tree-map points must sort by size. Chart records each
 * invalidation level, and Bind builds a one-column table, binds the series to it and returns all
 * three.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.UltraChart.Data.Series.Tests
{
    public class SeriesTests
    {
        /// <summary>
        /// Records every invalidation level, so a test can count them and check their level.
        /// </summary>
        private sealed class Chart : IChartComponent
        {
            public readonly List<CacheLevel> Invalidations = new List<CacheLevel>();

            public void Invalidate(CacheLevel level) => Invalidations.Add(level);
        }

        // A tree-map series whose point sizes come from the value column of its table.
        private sealed class TreeMapSeries : SeriesBase
        {
            public readonly TreeMapDataPointCollection Points = new TreeMapDataPointCollection();
            public readonly NumericSeriesDataAppearance Data = new NumericSeriesDataAppearance();

            public override IProvideDataPoints ProvidePoints() => Points;

            protected override SeriesDataAppearance GetDataAppearance() => Data;

            /// <summary>
            /// MemberwiseClone is shallow, so a clone shares Points and Data with the original.
            /// </summary>
            protected override ISeries OnClone() => (ISeries)MemberwiseClone();

            public override void DataBind()
            {
                // base.DataBind runs before the rows are read; the tests show a rebind leaves only
                // the current rows as bound points.
                SetNoUpdate(true);
                base.DataBind();
                foreach (DataRowView row in ((DataTable)Data.DataSource).DefaultView)
                    Points.Add(new TreeMapDataPoint { SizeValue = Convert.ToDouble(row[Data.ValueColumn]), DataBound = true });
                SetNoUpdate(false);
            }
        }

        private static (TreeMapSeries, DataTable, Chart) Bind(params double[] sizes)
        {
            var table = new DataTable();
            table.Columns.Add("Size", typeof(double));
            foreach (var size in sizes)
                table.Rows.Add(size);
            var chart = new Chart();
            var series = new TreeMapSeries { ChartComponent = chart };
            series.Data.DataSource = table;
            series.Data.ValueColumn = "Size";
            series.DataBind();
            return (series, table, chart);
        }

        private static double[] Sizes(TreeMapDataPointCollection points) => points.ToArray().Select(p => p.SizeValue).ToArray();

        [Fact]
        public void AChangeOfTheTableRowsInvalidatesTheChartOnceAndRebindingReplacesTheBoundPoints()
        {
            var (series, table, chart) = Bind(3, 1);
            var own = new TreeMapDataPoint { SizeValue = 9 };
            series.Points.Add(own);
            // Cleared so that only invalidations caused from here on are counted.
            chart.Invalidations.Clear();

            series.DataBind();
            table.Rows.Add(2.0);

            // Binding twice and then adding one row gives a single LayerLevelCache invalidation,
            // not one per binding.
            Assert.Equal(CacheLevel.LayerLevelCache, Assert.Single(chart.Invalidations));
            series.DataBind();
            // The hand-added 9 stays first, followed by all rows in table order: 3 and 1 from the
            // start and the added 2.
            Assert.Equal(new double[] { 9, 3, 1, 2 }, Sizes(series.Points));
            Assert.Same(own, series.Points[0]);
        }

        [Fact]
        public void TreeMapPointsSortBySizeAndReverseToDescending()
        {
            var (series, _, _) = Bind(5, 1, 4, 2);

            // Sorting is ascending by SizeValue: 5, 1, 4, 2 become 1, 2, 4, 5, and Reverse then
            // gives 5, 4, 2, 1.
            series.Points.Sort();
            Assert.Equal(new double[] { 1, 2, 4, 5 }, Sizes(series.Points));
            series.Points.Reverse();
            Assert.Equal(new double[] { 5, 4, 2, 1 }, Sizes(series.Points));
        }
    }
}
