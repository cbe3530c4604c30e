// Stand-in for the chart library's data point base: DataBound marks a point made from the bound data source.
using System;

namespace Infragistics.UltraChart.Resources.Appearance
{
    public abstract class DataPointBase : ICloneable
    {
        public bool DataBound { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
    }
}
