// Stand-in for the Infragistics tree: how nodes may be selected (Default: as the node's ancestors or the tree say).
namespace Infragistics.Win.UltraWinTree
{
    public enum SelectType
    {
        Default,
        None,
        Single,
        Extended,
        ExtendedAutoDrag
    }
}
