/*
 * Keeps a working clone of the entry structure in _root, which the helper clones again on the way
 * out, so the view never touches the tree the caller passed in or gets back. LoadData must run
 * before anything else: it sets _root, fills AvailableFields and sets the read-only flag that
 * every command and flag setter checks. A field node can only be attached to a non-field node
 * picked in the tree, using a field picked from AvailableFields. Each edit sets
 * HasTreeBeenUpdated, and any edit that changes the tree's shape rebuilds RootNodes so the tree
 * view shows it. Cloning, parent lookup and name collection are delegated to INodeTreeHelper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure
{
    /// <summary>
    /// Edits a copy of the entry structure: fields are placed under the entry, index and term levels
    /// and removed from them; the copy is handed back only through GetUpdatedTree.
    /// </summary>
    public class EntryStructureSettingsViewModel : ViewModelBase
    {
        private readonly INodeTreeHelper _nodeTreeHelper;
        /// <summary>
        /// Null until LoadData runs; UsedFieldNames checks for that.
        /// </summary>
        private Node _root;

        public EntryStructureSettingsViewModel(INodeTreeHelper nodeTreeHelper)
        {
            _nodeTreeHelper = nodeTreeHelper;
            AddFieldCommand = new RelayCommand(AddField, CanAddField);
            RemoveFieldCommand = new RelayCommand(RemoveField, CanRemoveField);
        }

        /// <summary>
        /// The one root node (the entry level), as a list for the tree view.
        /// </summary>
        public ObservableCollection<Node> RootNodes { get; } = new ObservableCollection<Node>();

        public ObservableCollection<DescriptiveField> AvailableFields { get; } = new ObservableCollection<DescriptiveField>();

        public Node SelectedNode
        {
            get => Get(() => SelectedNode);
            set
            {
                Set(() => SelectedNode, value);
                // The two flag properties read through SelectedNode, so bindings must be told they
                // changed whenever the selection moves.
                RaisePropertyChanged(nameof(SelectedNodeMandatory));
                RaisePropertyChanged(nameof(SelectedNodeMultiple));
            }
        }

        public DescriptiveField SelectedField
        {
            get => Get(() => SelectedField);
            set => Set(() => SelectedField, value);
        }

        public bool IsReadOnly
        {
            get => Get(() => IsReadOnly);
            private set => Set(() => IsReadOnly, value);
        }

        public bool SelectedNodeMandatory
        {
            // With no selection this reads false. A level node shows its own value, but the setter
            // only changes field nodes.
            get => SelectedNode?.Mandatory ?? false;
            set => ChangeSelectedField(node => node.Mandatory = value);
        }

        public bool SelectedNodeMultiple
        {
            get => SelectedNode?.Multiple ?? false;
            set => ChangeSelectedField(node => node.Multiple = value);
        }

        /// <summary>
        /// Reset by LoadData and set by every add, remove or flag change; GetUpdatedTree does not
        /// clear it.
        /// </summary>
        public bool HasTreeBeenUpdated { get; private set; }

        public ICommand AddFieldCommand { get; }

        public ICommand RemoveFieldCommand { get; }

        /// <summary>
        /// Without a definition or a stored structure, the structure starts with the three levels
        /// and no fields.
        /// </summary>
        public void LoadData(TermbaseDefinitionOutput termbaseDefinition, List<DescriptiveField> availableFields, bool readOnly)
        {
            // If the definition, its Object or its EntryStructure is null, the default three-level
            // tree is used instead.
            var structure = termbaseDefinition?.Object?.EntryStructure;
            _root = structure != null ? _nodeTreeHelper.CloneNode(structure) : CreateDefaultStructure();

            AvailableFields.Clear();
            // A null field list leaves AvailableFields empty instead of throwing.
            foreach (var field in availableFields ?? new List<DescriptiveField>())
            {
                AvailableFields.Add(field);
            }

            IsReadOnly = readOnly;
            HasTreeBeenUpdated = false;
            // Clearing the selection after the read-only flag is set re-raises the flag properties
            // against the new state.
            SelectedNode = null;
            ShowTree();
        }

        public Node GetUpdatedTree()
        {
            return _nodeTreeHelper.CloneNode(_root);
        }

        /// <summary>
        /// The names of the fields placed anywhere in the structure.
        /// </summary>
        public HashSet<string> UsedFieldNames => _root == null ? new HashSet<string>() : _nodeTreeHelper.CollectFieldNames(_root, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Builds Entry &gt; Index &gt; Term, with no field nodes and no flags set.
        /// </summary>
        private static Node CreateDefaultStructure()
        {
            var term = new Node { Name = "Term" };
            var index = new Node { Name = "Index", Children = { term } };
            return new Node { Name = "Entry", Children = { index } };
        }

        /// <summary>
        /// A field goes under a level, once per level.
        /// </summary>
        private bool CanAddField()
        {
            // For example, if Term is selected and already has a field child named 'Note', picking
            // 'note' is refused because names are compared ignoring case. The same field can still
            // go under Index.
            return !IsReadOnly && SelectedNode != null && !SelectedNode.IsField && SelectedField != null
                && !SelectedNode.Children.Any(c => c.IsField && string.Equals(c.Name, SelectedField.Name, StringComparison.OrdinalIgnoreCase));
        }

        private void AddField()
        {
            // Neither flag is set here; the user sets them afterwards through
            // SelectedNodeMandatory and SelectedNodeMultiple.
            var node = new Node { Name = SelectedField.Name, IsField = true };
            SelectedNode.Children.Add(node);
            HasTreeBeenUpdated = true;
            // The tree is redrawn first, then the new node is selected so its flags can be edited
            // right away.
            ShowTree();
            SelectedNode = node;
        }

        private bool CanRemoveField()
        {
            return !IsReadOnly && SelectedNode != null && SelectedNode.IsField;
        }

        private void RemoveField()
        {
            // The parent is searched from _root. A node that is not in the tree gives null, and
            // then nothing is removed.
            var parent = _nodeTreeHelper.FindParent(_root, SelectedNode);
            if (parent != null)
            {
                parent.Children.Remove(SelectedNode);
                HasTreeBeenUpdated = true;
                ShowTree();
                // Selection moves to the parent. In trees built here that is a level node, so
                // Remove stays disabled until another field is picked.
                SelectedNode = parent;
            }
        }

        private void ChangeSelectedField(Action<Node> change)
        {
            // In read-only mode, or on a level node, the change is ignored and no flag notice is
            // raised.
            if (!IsReadOnly && SelectedNode != null && SelectedNode.IsField)
            {
                change(SelectedNode);
                HasTreeBeenUpdated = true;
                RaisePropertyChanged(nameof(SelectedNodeMandatory));
                RaisePropertyChanged(nameof(SelectedNodeMultiple));
            }
        }

        /// <summary>
        /// The nodes' child lists are plain lists, so the tree view is given the root anew.
        /// </summary>
        private void ShowTree()
        {
            RootNodes.Clear();
            RootNodes.Add(_root);
            // UsedFieldNames is rebuilt on every read, so it is re-announced each time the tree is
            // redrawn.
            RaisePropertyChanged(nameof(UsedFieldNames));
        }
    }
}
