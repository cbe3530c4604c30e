// Stand-in for the Infragistics tree: settings of a node, a node collection or the tree that override the
// inherited ones.
namespace Infragistics.Win.UltraWinTree
{
    public class Override
    {
        public SelectType SelectionType { get; set; }

        public SortType Sort { get; set; }

        public Appearance NodeAppearance { get; } = new Appearance();

        public Appearance ExpandedNodeAppearance { get; } = new Appearance();
    }
}
