/*
 * Tree node for one font mapping rule: its text is the rule's target font, and its child nodes are
 * the source fonts, kept in step with a private list of names. Adding a font skips names already
 * in the list, while removing one drops the name from the list and removes the first child node
 * whose text matches it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Common.AdministrationUI
{
	public class FontRuleNode : TreeNode
	{
		private List<string> _sourceFonts;

		public FontRuleNode(FontMappingRule fontRule)
		{
			// A rule with no source fonts leaves the list null until the first font is added.
			if (fontRule.Font != null)
			{
				foreach (var srcFont in fontRule.Font)
				{
					AddSourceFont(srcFont);
				}
			}
			TargetFont = fontRule.ApplyFont;
		}

		public List<string> SourceFonts
		{
			get { return _sourceFonts; }
			set
			{
				_sourceFonts = value;

				// Assigning null stores null but keeps the current child nodes.
				if (_sourceFonts == null)
				{
					return;
				}

				Nodes.Clear();

				foreach (var srcFont in _sourceFonts)
				{
					Nodes.Add(srcFont);
				}
			}
		}

		public void AddSourceFont(string fontName)
		{
			if (_sourceFonts == null)
			{
				_sourceFonts = new List<string>();
			}

			if (_sourceFonts.Contains(fontName))
			{
				return;
			}
			_sourceFonts.Add(fontName);
			Nodes.Add(fontName);
		}

		public void RemoveSourceFont(string fontName)
		{
			_sourceFonts.Remove(fontName);
			TreeNode removableNode = null;
			foreach (TreeNode node in Nodes)
			{
				if (node.Text != fontName)
				{
					continue;
				}
				removableNode = node;
				break;
			}

			if (removableNode != null)
			{
				Nodes.Remove(removableNode);
			}
		}

		public string TargetFont
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
