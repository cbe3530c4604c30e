// Stand-in for the chart library's persistence modes of a designer-serialized property.
namespace Infragistics.Win.UltraWinChart
{
    public enum PersistenceMode
    {
        Attribute,
        InnerProperty
    }
}
