// Stand-in for the Infragistics tree control: a WinForms TreeView inside, with the tree's nodes and selection
// (AfterSelect on each change), its mouse events and context menu handed on.
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTree : Control, ISupportInitialize
    {
        private bool _selecting;

        public UltraTree()
        {
            InnerTree = new TreeView { Dock = DockStyle.Fill, ImageList = new ImageList(), HideSelection = false };
            Controls.Add(InnerTree);
            Nodes = new TreeNodesCollection(this, null);
            SelectedNodes = new SelectedNodesCollection(this);
            // The user's own clicks go through here and through AfterSelect below, while
            // code-driven changes run inside Select with _selecting set.
            InnerTree.BeforeSelect += (sender, e) => e.Cancel = !_selecting && NodeOf(e.Node).SelectionType == SelectType.None;
            InnerTree.AfterSelect += (sender, e) =>
            {
                if (!_selecting)
                {
                    // In this stub a click always replaces the selection with the one node, even
                    // when the selection type is Extended. In the real tree, Ctrl and Shift clicks
                    // extend the selection.
                    SelectedNodes.Nodes.Clear();
                    SelectedNodes.Nodes.Add(NodeOf(e.Node));
                    OnSelectionChanged();
                }
            };
            InnerTree.AfterExpand += (sender, e) => NodeOf(e.Node).ApplyImage();
            InnerTree.AfterCollapse += (sender, e) => NodeOf(e.Node).ApplyImage();
            InnerTree.MouseDown += (sender, e) => OnMouseDown(e);
            InnerTree.MouseMove += (sender, e) => OnMouseMove(e);
            InnerTree.MouseUp += (sender, e) => OnMouseUp(e);
            InnerTree.MouseDoubleClick += (sender, e) => OnMouseDoubleClick(e);
        }

        internal TreeView InnerTree { get; }

        public TreeNodesCollection Nodes { get; }

        public SelectedNodesCollection SelectedNodes { get; }

        public Override Override { get; set; } = new Override();

        public UIElementBorderStyle BorderStyle
        {
            // Any style other than None draws a single-line border and reads back as Solid in this
            // stub, so Default is not returned after it is set, unlike in the real control.
            get => InnerTree.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid;
            set => InnerTree.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public bool HideSelection
        {
            get => InnerTree.HideSelection;
            set => InnerTree.HideSelection = value;
        }

        public bool ShowRootLines
        {
            get => InnerTree.ShowRootLines;
            set => InnerTree.ShowRootLines = value;
        }

        public UltraTreeNode ActiveNode
        {
            get => InnerTree.SelectedNode == null ? null : NodeOf(InnerTree.SelectedNode);
            set => Select(() => InnerTree.SelectedNode = value?.TreeNode);
        }

        public event AfterNodeSelectEventHandler AfterSelect;

        public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            var node = InnerTree.GetNodeAt(point);
            return node == null ? null : NodeOf(node);
        }

        public void BeginUpdate() => InnerTree.BeginUpdate();

        public void EndUpdate() => InnerTree.EndUpdate();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnContextMenuStripChanged(System.EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            InnerTree.ContextMenuStrip = ContextMenuStrip;
        }

        internal void SetSelected(UltraTreeNode node, bool selected)
        {
            if (selected == SelectedNodes.Nodes.Contains(node) || (selected && node.SelectionType == SelectType.None))
            {
                return;
            }
            if (selected)
            {
                SelectedNodes.Nodes.Add(node);
            }
            else
            {
                SelectedNodes.Nodes.Remove(node);
            }
            OnSelectionChanged();
        }

        internal void OnSelectionChanged()
        {
            // The inner TreeView can highlight only one node, the last one selected. The real tree
            // shows every node of an extended selection as selected.
            Select(() => InnerTree.SelectedNode = SelectedNodes.Nodes.LastOrDefault()?.TreeNode);
            AfterSelect?.Invoke(this, new SelectEventArgs(SelectedNodes));
        }

        internal string ImageKeyOf(Image image)
        {
            var key = image.GetHashCode().ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (!InnerTree.ImageList.Images.ContainsKey(key))
            {
                InnerTree.ImageList.Images.Add(key, image);
            }
            return key;
        }

        private static UltraTreeNode NodeOf(TreeNode node) => (UltraTreeNode)node.Tag;

        private void Select(System.Action change)
        {
            _selecting = true;
            try
            {
                change();
            }
            finally
            {
                _selecting = false;
            }
        }
    }
}
