using System;
using System.Data;
using System.Globalization;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

// Binds a series derived from 008's SeriesBase to a DataTable of the x,y,z rows given on the command line and
// prints its points; then removes the first row, which invalidates the chart, binds again and prints.
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: ChartSeries <x,y,z> [<x,y,z> ...]");
            return 2;
        }

        var table = new DataTable();
        foreach (var column in new[] { "X", "Y", "Z" })
            table.Columns.Add(column, typeof(double));
        foreach (var row in args)
            table.Rows.Add(Array.ConvertAll(row.Split(','), v => (object)double.Parse(v, CultureInfo.InvariantCulture)));

        var series = new XYZSeries { Key = "table" };
        series.Data.DataSource = table;
        series.Data.ValueXColumn = "X";
        series.Data.ValueYColumn = "Y";
        series.Data.ValueZColumn = "Z";
        series.ChartComponent = new ConsoleChart();

        series.DataBind();
        Print(series);
        table.Rows.RemoveAt(0);
        series.DataBind();
        Print(series);
        return 0;
    }

    private static void Print(ISeries series)
    {
        var points = series.GetPoints();
        Console.WriteLine($"{series} ({points.Count} points):");
        for (int i = 0; i < points.Count; i++)
        {
            var point = (XYZDataPoint)points[i];
            Console.WriteLine(FormattableString.Invariant($"  x={point.ValueX} y={point.ValueY} z={point.ValueZ}"));
        }
    }

    // The chart the series draws on: here it only tells when it is invalidated.
    private sealed class ConsoleChart : IChartComponent
    {
        public void Invalidate(CacheLevel level) => Console.WriteLine("chart invalidated: " + level);
    }

    // A series of XYZ points made from the rows of its data source's columns.
    private sealed class XYZSeries : SeriesBase
    {
        private readonly XYZDataPointCollection points = new XYZDataPointCollection();

        public XYZSeriesDataAppearance Data { get; } = new XYZSeriesDataAppearance();

        public override IProvideDataPoints ProvidePoints() => points;

        protected override SeriesDataAppearance GetDataAppearance() => Data;

        protected override ISeries OnClone() => (ISeries)MemberwiseClone();

        public override void DataBind()
        {
            SetNoUpdate(true);
            base.DataBind();
            foreach (DataRowView row in ((DataTable)Data.DataSource).DefaultView)
                points.Add(new XYZDataPoint
                {
                    ValueX = Convert.ToDouble(row[Data.ValueXColumn]),
                    ValueY = Convert.ToDouble(row[Data.ValueYColumn]),
                    ValueZ = Convert.ToDouble(row[Data.ValueZColumn]),
                    DataBound = true,
                });
            SetNoUpdate(false);
        }
    }
}
