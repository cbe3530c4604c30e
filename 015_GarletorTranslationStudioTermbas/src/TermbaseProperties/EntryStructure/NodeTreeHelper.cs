/*
 * Stateless recursive operations on Node trees. CollectFieldNames and GetAllNodes both go through
 * TraverseNodes, so they visit nodes in the same order. Nothing is kept between calls.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure
{
	/// <summary>
	/// Walks an entry structure tree depth first, parents before children.
	/// </summary>
	public class NodeTreeHelper : INodeTreeHelper
	{
		public Node CloneNode(Node source)
		{
			return new Node
			{
				Name = source.Name,
				IsField = source.IsField,
				Mandatory = source.Mandatory,
				Multiple = source.Multiple,
				Children = source.Children.Select(CloneNode).ToList()
			};
		}

		public HashSet<string> CollectFieldNames(Node root, StringComparer comparer)
		{
			// The caller's comparer decides what counts as a duplicate; with OrdinalIgnoreCase,
			// 'Note' and 'NOTE' are stored once.
			var names = new HashSet<string>(comparer);
			TraverseNodes(root, node =>
			{
				if (node.IsField)
				{
					names.Add(node.Name);
				}
			});
			return names;
		}

		public Node? FindParent(Node root, Node target)
		{
			foreach (var child in root.Children)
			{
				// The root itself has no parent: asking for the root, or for a node outside the
				// tree, returns null.
				if (child == target)
				{
					return root;
				}
				var parent = FindParent(child, target);
				if (parent != null)
				{
					return parent;
				}
			}
			return null;
		}

		public List<Node> GetAllNodes(Node root)
		{
			var nodes = new List<Node>();
			TraverseNodes(root, nodes.Add);
			return nodes;
		}

		public void TraverseNodes(Node root, Action<Node> action)
		{
			// A null root is skipped, which also skips null entries in a child list.
			if (root == null)
			{
				return;
			}
			action(root);
			foreach (var child in root.Children)
			{
				TraverseNodes(child, action);
			}
		}
	}
}
