// Stand-in for the Infragistics tree: the child nodes of the tree or of a node, kept sorted by text where the
// collection's Override says so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> _nodes = new List<UltraTreeNode>();
        private readonly UltraTree _tree;
        private readonly UltraTreeNode _owner;

        internal TreeNodesCollection(UltraTree tree, UltraTreeNode owner)
        {
            _tree = tree;
            _owner = owner;
        }

        public Override Override { get; } = new Override();

        public int Count => _nodes.Count;

        public UltraTreeNode this[int index] => _nodes[index];

        private TreeNodeCollection Inner => _owner == null ? _tree.InnerTree.Nodes : _owner.TreeNode.Nodes;

        public UltraTreeNode Add(UltraTreeNode node)
        {
            var index = _nodes.Count;
            // Only this collection's own Override.Sort is read, so Default leaves the nodes
            // unsorted in this stub. The real tree resolves a Default setting from the Override of
            // the node or tree above.
            if (Override.Sort == SortType.Ascending || Override.Sort == SortType.Descending)
            {
                var sign = Override.Sort == SortType.Ascending ? 1 : -1;
                index = _nodes.FindIndex(n => sign * string.Compare(n.Text, node.Text, StringComparison.CurrentCultureIgnoreCase) > 0);
                index = index < 0 ? _nodes.Count : index;
            }
            node.Attach(_tree, _owner, this);
            _nodes.Insert(index, node);
            Inner.Insert(index, node.TreeNode);
            node.ApplyImage();
            return node;
        }

        public void Clear()
        {
            foreach (var node in _nodes.ToArray())
            {
                Remove(node);
            }
        }

        public int IndexOf(UltraTreeNode node) => _nodes.IndexOf(node);

        internal void Remove(UltraTreeNode node)
        {
            if (_nodes.Remove(node))
            {
                Inner.Remove(node.TreeNode);
                node.Detach();
            }
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => _nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
