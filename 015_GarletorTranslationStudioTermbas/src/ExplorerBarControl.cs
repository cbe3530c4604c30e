/*
 * Shows the open termbases as children of one root node in an Infragistics tree and keeps that
 * tree in step with a termbase management service. Init must run after construction: it builds the
 * root node, subscribes to the service's open and close events and to the tree's selection and
 * mouse events, and attaches the context menu. Opening a termbase adds and selects its node,
 * closing one removes it and moves the selection to a neighbour, and RefreshTree rebuilds every
 * node while keeping the selected termbase. The shared _isUpdatingSelection flag stops selection
 * changes made in code from being written back to the service by Tree_AfterSelect. Selections made
 * by the user, by click or by left-button drag, are written to the service's SelectedTermbase and
 * raised as SelectedNodeChanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.TermbaseManager
{
	/// <summary>
	/// Provides a <see cref="TreeView"/> displaying opened termbases.
	/// </summary>
	[ExcludeFromCodeCoverage]
  public class ExplorerBarControl : UserControl, IInternalUIControl, Api.ITermbaseExplorer
	{
		private Api.ITermbaseManagementService _termbaseManagementService;
		private UltraTreeNode _termbasesNode;
		/// <summary>
		/// While true, Tree_AfterSelect ignores selection changes, so changes made in code do not
		/// reach the service.
		/// </summary>
		private bool _isUpdatingSelection;
		private System.ComponentModel.IContainer components;
		private UltraTree _tree;


		#region Properties

		public Api.ITermbaseManagementObject SelectedManagementObject
		{
			get
			{
				// This is null with zero or several nodes selected, and also for the root node,
				// whose Tag is never set.
				return _tree.SelectedNodes.Count != 1 ? null
					: _tree.SelectedNodes[0].Tag as Api.ITermbaseManagementObject;
			}

			set
			{
				try
				{
					_isUpdatingSelection = true;
					// A null or unknown value leaves the selection as it is, but
					// SelectedNodeChanged is still raised below; the service's SelectedTermbase is
					// not updated here.
					UltraTreeNode node = FindManagementNode(value);
					if (node != null)
					{
						_tree.SelectedNodes.Clear();
						node.BringIntoView();
						node.Selected = true;
					}
				}
				finally
				{
					_isUpdatingSelection = false;
				}

				OnSelectedNodeChanged();
			}
		}

		#endregion

		#region Constructor
		public ExplorerBarControl()
		{
			InitializeComponent();
		}
		#endregion
    /// <summary>
    /// Initializes the <see cref="T:Garletor.Desktop.Platform.IInternalUIControl" />.
    /// </summary>
    /// <param name="termbaseManagementService">The termbase management service.</param>
    /// <param name="contextMenu">The <see cref="T:Garletor.Desktop.Platform.CommandBars.IContextMenu" />.</param>
    public void Init(Api.ITermbaseManagementService termbaseManagementService, IContextMenu contextMenu)
    {
      _termbaseManagementService = termbaseManagementService;

      // This must come before the subscriptions, because the handlers use _termbasesNode.
      CreateTree();
      _termbaseManagementService.TermbaseOpened += OnTermbaseOpened;
      _termbaseManagementService.TermbaseClosed += OnTermbaseClosed;
      _tree.AfterSelect += Tree_AfterSelect;
      _tree.MouseDoubleClick += Tree_MouseDoubleClick;
      _tree.MouseDown += Tree_MouseDown;
      _tree.MouseMove += Tree_MouseMove;
      _tree.MouseUp += Tree_MouseUp;
      // The context menu opens for the tree, and Tree_MouseDown selects the node under a right
      // click first.
      contextMenu.SourceControl = _tree;
    }

    #region ITernbaseExplorer Implementation

    /// <summary>
    /// Refreshes the <see cref="TreeView"/> contents.
    /// </summary>
    public void RefreshTree()
    {
      try
      {
        _isUpdatingSelection = true;
        _tree.BeginUpdate();

        // remember selected termbase:
        Api.ITermbaseManagementObject selectedTermbase = SelectedManagementObject;

        // re-create nodes:
        _termbasesNode.Nodes.Clear();
        UltraTreeNode remSelectedNode = null;

        foreach (Api.ITermbaseManagementObject termbase in _termbaseManagementService.Termbases)
        {
          // Passing false avoids selecting nodes one by one; the earlier selection is restored
          // once, after the loop.
          AddTermbaseNode(termbase, false);
          // Matching is by file path rather than by reference, so the selection is found again
          // even if the service returns a different object for the same file.
          if (selectedTermbase != null && termbase.FilePath == selectedTermbase.FilePath)
            remSelectedNode = FindManagementNode(termbase);
        }

        if (_termbasesNode.Nodes.Count > 0 && !_termbasesNode.Expanded)
          _termbasesNode.Expanded = true;

        if (remSelectedNode != null)
        {
          _tree.SelectedNodes.Clear();
          remSelectedNode.Selected = true;
        }
      }
      finally
      {
        // This runs even if the rebuild throws, so the tree is never left in update mode with the
        // flag still set.
        _tree.EndUpdate();
        _isUpdatingSelection = false;
      }
    }

    #endregion

    #region Private Methods

    private void CreateTree()
    {
      // create root nodes:
      _termbasesNode = new UltraTreeNode("termbases") { Text = StringResources.Termbases };

      // set icons:
      _termbasesNode.Override.NodeAppearance.Image = IconUtil.IconToBitmap(ImageResources.TermbasesFolder_Closed, 16, 16);
      _termbasesNode.Override.ExpandedNodeAppearance.Image = IconUtil.IconToBitmap(ImageResources.TermbasesFolder_Open, 16, 16);
      _termbasesNode.Override.SelectionType = SelectType.ExtendedAutoDrag;

      // Children are sorted by their text (the termbase name), so sibling order, and the neighbour
      // chosen when a node is removed, is alphabetical.
      _termbasesNode.Nodes.Override.Sort = SortType.Ascending;
      _tree.Nodes.Add(_termbasesNode);
    }

    private void AddTermbaseNode(Api.ITermbaseManagementObject termbase, bool select)
    {
      // The key is the file path, and Tag holds the object that FindManagementNode compares
      // against.
      var termbaseNode = new UltraTreeNode(termbase.FilePath) { Text = termbase.Name, Tag = termbase };

      // set icon:
      termbaseNode.Override.NodeAppearance.Image = IconUtil.IconToBitmap(ImageResources.Termbase, 16, 16);
      _termbasesNode.Nodes.Add(termbaseNode);

      if (select)
      {
        termbaseNode.BringIntoView();
        // Clearing runs with the flag set, so only the Selected assignment below fires AfterSelect
        // and pushes the new termbase to the service.
        _isUpdatingSelection = true;
        _tree.SelectedNodes.Clear();
        _isUpdatingSelection = false;
        termbaseNode.Selected = true;
      }
    }

    private void RemoveTermbaseNode(Api.ITermbaseManagementObject termbase)
    {
      UltraTreeNode node = FindManagementNode(termbase);
      if (node == null)
        return;

      // Only a node that was selected hands its selection on; removing an unselected node leaves
      // the selection alone.
      bool selected = node.Selected;

      _isUpdatingSelection = true;
      UltraTreeNode selectedNode = null;
      if (selected)
        selectedNode = TryTransferSelection(node);
      
      // The neighbour is chosen before removal, because afterwards the node no longer has an index
      // among its siblings.
      node.Remove();
      _isUpdatingSelection = false;

      if (selectedNode != null)
      {
        _isUpdatingSelection = false;
        // The flag is already cleared, so this selection goes through Tree_AfterSelect to the
        // service and to SelectedNodeChanged.
        selectedNode.Selected = true;
      }
    }

    private UltraTreeNode TryTransferSelection(UltraTreeNode node)
    {
      _tree.SelectedNodes.Clear();
      // The next sibling is tried first, then the previous one; with A, B, C, removing B selects C
      // and removing C selects B.
      UltraTreeNode newSelectedNode = GetAdjacentSiblingNode(node, 1) ?? GetAdjacentSiblingNode(node, -1);
      return newSelectedNode;
    }

    private UltraTreeNode GetAdjacentSiblingNode(UltraTreeNode node, int offset)
    {
      if (node?.Parent == null)
        return null;

      TreeNodesCollection collection = node.Parent.Nodes;
      // For example, a node at index 2 of 3 with offset 1 gives 3, which equals Count, so null is
      // returned.
      int index = collection.IndexOf(node) + offset;
      if (index < 0 || index >= collection.Count)
        return null;

      return collection[index];
    }

    private UltraTreeNode FindManagementNode(Api.ITermbaseManagementObject termbase)
    {
      if (termbase == null)
        return null;

      foreach (UltraTreeNode node in _termbasesNode.Nodes)
      {
        // This is reference equality, so only the exact object stored in Tag matches.
        if (node.Tag == termbase)
          return node;
      }

      return null;
    }

    #endregion

    #region Event Handlers
    private void OnTermbaseOpened(object sender, Api.TermbaseManagementObjectEventArgs e)
    {
      AddTermbaseNode(e.TermbaseManagementObject, true);
    }

    private void OnTermbaseClosed(object sender, Api.TermbaseManagementObjectEventArgs e)
    {
      RemoveTermbaseNode(e.TermbaseManagementObject);
    }

		private void Tree_AfterSelect(object sender, SelectEventArgs e)
		{
			if (!_isUpdatingSelection)
			{
				// User selections are written to the service first; SelectedNodeChanged is then
				// raised for listeners.
				_termbaseManagementService.SelectedTermbase = SelectedManagementObject;
				OnSelectedNodeChanged();
			}
		}

		private void Tree_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && SelectedManagementObject != null)
			{
				// This only acts when exactly one termbase node is selected.
				SelectedManagementObject.OpenForBrowsing();
			}
		}

		private void Tree_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// select a new node on right click:
				UltraTreeNode mouseOverNode = _tree.GetNodeFromPoint(e.Location);
        if (mouseOverNode != null)
        {
					// An existing single selection of the clicked node is kept, so no extra
					// AfterSelect is fired.
					if ((_tree.SelectedNodes.Count != 1) || ((_tree.SelectedNodes[0] != mouseOverNode)))
					{
						// select the current one (necessary so right-click context menu can work on the selected object)
						_tree.SelectedNodes.Clear();
						_tree.ActiveNode = mouseOverNode;
						mouseOverNode.Selected = true;
					}
        }
        else
        {
          // deselect all if not clicked on any node (i.e. with clicking on an empty area):
          _tree.ActiveNode = null;
          _tree.SelectedNodes.Clear();
        }
			}
		}

		private void Tree_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				// select node on drag

      {
        // Dragging with the left button moves the selection to the node under the pointer; the
        // flag stops each intermediate node from reaching the service.
        UltraTreeNode mouseOverNode = _tree.GetNodeFromPoint(e.Location);
        if (mouseOverNode != null && mouseOverNode != _tree.ActiveNode)
        {
          // select the current one (necessary so right-click context menu can work on the selected object)
          try
          {
            _isUpdatingSelection = true;
          _tree.SelectedNodes.Clear();
            _tree.ActiveNode = mouseOverNode;
            mouseOverNode.Selected = true;
          }
          finally
          {
            _isUpdatingSelection = false;
          }
          // Repaints at once, so the selection follows the pointer during the drag.
          _tree.Refresh();
				}
			}
		}

		private void Tree_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Releasing the left button commits the final selection, including one changed
				// during a drag that was hidden from the service.
				_termbaseManagementService.SelectedTermbase = SelectedManagementObject;
				OnSelectedNodeChanged();
			}
		}

		protected override void Dispose(bool disposing)
		{			
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region ITermbaseExplorer Members

		/// <summary>
		/// Raised for user selections, for sets of SelectedManagementObject and on mouse-up, but
		/// not for RefreshTree or for removals that do not change the selection.
		/// </summary>
		public event EventHandler SelectedNodeChanged;

		void OnSelectedNodeChanged()
		{
			if (SelectedNodeChanged != null)
				SelectedNodeChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The tree-wide SelectionType is None; selection under the root comes from the node-level
		/// override set in CreateTree.
		/// </summary>
		private void InitializeComponent()
		{
			Override treeOverride = new Override();
			_tree = new UltraTree();
			((System.ComponentModel.ISupportInitialize)_tree).BeginInit();
			SuspendLayout();
			// 
			// _tree
			// 
			_tree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			_tree.Dock = DockStyle.Fill;
			_tree.HideSelection = false;
			_tree.Location = new Point(0, 0);
			_tree.Name = "_tree";
			treeOverride.SelectionType = SelectType.None;
			_tree.Override = treeOverride;
			_tree.ShowRootLines = false;
			_tree.Size = new Size(250, 500);
			_tree.TabIndex = 0;
			// 
			// ExplorerBarControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			Controls.Add(_tree);
			Name = "ExplorerBarControl";
			Size = new Size(250, 500);
			((System.ComponentModel.ISupportInitialize)_tree).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
