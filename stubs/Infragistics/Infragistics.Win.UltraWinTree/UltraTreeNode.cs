// Stand-in for the Infragistics tree: a node (a WinForms TreeNode underneath), with its key, text, tag, image and
// selection.
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNode
    {
        private UltraTree _tree;
        private TreeNodesCollection _collection;
        private TreeNodesCollection _nodes;

        public UltraTreeNode(string key)
        {
            Key = key;
            TreeNode = new TreeNode { Name = key, Tag = this };
        }

        internal TreeNode TreeNode { get; }

        public string Key { get; }

        public string Text
        {
            get => TreeNode.Text;
            set => TreeNode.Text = value;
        }

        public object Tag { get; set; }

        public UltraTreeNode Parent { get; private set; }

        public Override Override { get; } = new Override();

        public TreeNodesCollection Nodes => _nodes ?? (_nodes = new TreeNodesCollection(_tree, this));

        public bool Expanded
        {
            get => TreeNode.IsExpanded;
            set
            {
                if (value)
                {
                    TreeNode.Expand();
                }
                else
                {
                    TreeNode.Collapse();
                }
                ApplyImage();
            }
        }

        public bool Selected
        {
            get => _tree != null && _tree.SelectedNodes.Contains(this);
            set => _tree?.SetSelected(this, value);
        }

        /// <summary>The selection type in force: the node's own, else its ancestors', else the tree's.</summary>
        internal SelectType SelectionType
        {
            get
            {
                for (var node = this; node != null; node = node.Parent)
                {
                    if (node.Override.SelectionType != SelectType.Default)
                    {
                        return node.Override.SelectionType;
                    }
                }
                return _tree?.Override.SelectionType ?? SelectType.Default;
            }
        }

        public void BringIntoView() => TreeNode.EnsureVisible();

        public void Remove() => _collection?.Remove(this);

        internal void Attach(UltraTree tree, UltraTreeNode parent, TreeNodesCollection collection)
        {
            // A child list made before its node joined the tree has no tree: the parent's is taken.
            _tree = tree ?? parent?._tree;
            Parent = parent;
            _collection = collection;
        }

        internal void Detach()
        {
            _tree?.SetSelected(this, false);
            _collection = null;
            Parent = null;
        }

        internal void ApplyImage()
        {
            // Only the node's own Override is read, and only when the node is added, expanded or
            // collapsed. A later change to an appearance image, or one set on the tree or
            // collection, is not shown in this stub, unlike in the real tree.
            var image = (Expanded ? Override.ExpandedNodeAppearance.Image : null) ?? Override.NodeAppearance.Image;
            if (image != null && _tree != null)
            {
                TreeNode.ImageKey = TreeNode.SelectedImageKey = _tree.ImageKeyOf(image);
            }
        }
    }
}
