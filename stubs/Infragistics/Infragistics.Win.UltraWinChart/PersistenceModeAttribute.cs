// Stand-in for the chart library's attribute telling how a property is persisted.
using System;

namespace Infragistics.Win.UltraWinChart
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PersistenceModeAttribute : Attribute
    {
        public PersistenceModeAttribute(PersistenceMode mode)
        {
            Mode = mode;
        }

        public PersistenceMode Mode { get; }
    }
}
