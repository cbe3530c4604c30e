// Stand-in for the Infragistics tree: how a node collection sorts its nodes (by text).
namespace Infragistics.Win.UltraWinTree
{
    public enum SortType
    {
        Default,
        None,
        Ascending,
        Descending
    }
}
