/*
 * Wraps a StructureRule as a list row whose sub-items at indexes 0 to 2 show its opening pattern,
 * closing pattern and multiline flag. Each property setter updates its field, the matching
 * sub-item text and the wrapped rule together, so edits made through the item land in the rule
 * object it holds.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class StructureRuleListItem : ListViewItem
	{
		private string _OpeningPattern;
		private string _ClosingPattern;
		private bool _IsMultiline;
		private StructureRule _EmbeddStructureRule;

		public StructureRule EmbeddStructureRule
		{
			get { return _EmbeddStructureRule; }
			set { 
				// The rule is stored before the three assignments below, because their setters
				// write back into EmbeddStructureRule; a null value throws at the first
				// dereference.
				_EmbeddStructureRule = value;
				this.OpeningPattern = value.OpeningPattern;
				this.ClosingPattern = value.ClosingPattern;
				this.IsMultiLine = value.IsMultiline;
			}
		}

		/// <summary>
		/// Creates a list item for the given structure rule.
		/// </summary>
		public StructureRuleListItem(StructureRule rule) 
		{
			// Here all the sub-item text strings are initialized to empty strings.
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			// Set all the items to the supplied rule's values.
			EmbeddStructureRule = rule;
			// Repeats, with the same values, the three assignments the EmbeddStructureRule setter
			// has just made. That setter needed the sub-items added above, since a new
			// ListViewItem starts with only its own text at index 0.
			this.OpeningPattern = rule.OpeningPattern;
			this.ClosingPattern = rule.ClosingPattern;
			this.IsMultiLine = rule.IsMultiline;
		}
		public string OpeningPattern
		{
			get
			{
				return _OpeningPattern;
			}
			set
			{
				_OpeningPattern = value;
				SubItems[0].Text = _OpeningPattern;
				EmbeddStructureRule.OpeningPattern = _OpeningPattern;
			}
		}
		public string ClosingPattern
		{
			get
			{
				return _ClosingPattern;
			}
			set
			{
				_ClosingPattern = value;
				SubItems[1].Text = _ClosingPattern;
				EmbeddStructureRule.ClosingPattern = _ClosingPattern;
			}
		}

		public bool IsMultiLine
		{
			get { return _IsMultiline; }
			set
			{
				_IsMultiline = value;
				SubItems[2].Text = _IsMultiline.ToLocalizedString();
				EmbeddStructureRule.IsMultiline = _IsMultiline;
			}
		}
	}
}
