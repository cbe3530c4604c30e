// Stand-in for the Infragistics tree: the selected nodes, in the order they were selected.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly UltraTree _tree;
        internal readonly List<UltraTreeNode> Nodes = new List<UltraTreeNode>();

        internal SelectedNodesCollection(UltraTree tree)
        {
            _tree = tree;
        }

        public int Count => Nodes.Count;

        public UltraTreeNode this[int index] => Nodes[index];

        public void Clear()
        {
            if (Nodes.Count > 0)
            {
                Nodes.Clear();
                _tree.OnSelectionChanged();
            }
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => Nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
