/*
 * Contract of utilities over entry-definition Node trees: cloning a node, collecting field names
 * with a caller-chosen comparer, finding a node's parent (nullable result), listing all nodes, and
 * running an action on each node.
 */
#nullable enable
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure
{
	public interface INodeTreeHelper
	{
		Node CloneNode(Node source);
		HashSet<string> CollectFieldNames(Node root, StringComparer comparer);
		Node? FindParent(Node root, Node target);
		List<Node> GetAllNodes(Node root);
		void TraverseNodes(Node root, Action<Node> action);
	}
}
