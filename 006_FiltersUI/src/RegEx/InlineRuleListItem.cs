/*
 * A ListView row that shows an InlineRule in four columns: opening pattern, closing pattern, tag
 * type text and a localized translatable flag. Each column property stores its value in a field
 * and also writes the matching subitem text, so the display follows every assignment.
 * EmbeddInlineRule keeps the rule and copies all four values in one step.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class InlineRuleListItem : ListViewItem
	{
		private string _OpeningPattern;
		private string _ClosingPattern;
		private string _TagType;
		private InlineRule _InlineRule;
		private bool _IsContentTranslatable;

		#region Properties

		/// <summary>
		/// Embedded InlineRule.
		/// </summary>
		public InlineRule EmbeddInlineRule
		{
			get {return _InlineRule;}
			set 
			{ 
				_InlineRule			  = value;
				OpeningPattern        = value.OpeningDef;
				ClosingPattern        = value.ClosingDef;
				TagType				  = GetTagTypeString(value.TagType);
				IsContentTranslatable = value.IsContentTranslatable;
			}
		}

		/// <summary>
		/// Maps the two known tag types to localized display text; any other value throws, so no
		/// row can be built for it.
		/// </summary>
		private string GetTagTypeString( InlineRule.TagTypeOption tagType )
		{
			switch( tagType )
			{
				case InlineRule.TagTypeOption.Isolated: return StringResources.TagTypePlaceholder;
				case InlineRule.TagTypeOption.Pair	  : return StringResources.TagTypePair;
				default								  : throw new Exception("Invalid Tag Type");
			}
		}
		#endregion

		#region Constructors
		public InlineRuleListItem(InlineRule rule)
		{
			// ListViewItem already holds subitem 0 for its own text; these additions make sure
			// indexes 1 to 3 exist before the property setters write into them.
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");

			EmbeddInlineRule	  = rule;
			OpeningPattern        = rule.OpeningDef;
			ClosingPattern        = rule.ClosingDef;
			TagType				  = GetTagTypeString(rule.TagType);
			IsContentTranslatable = rule.IsContentTranslatable;
		}

		#endregion

		#region Public members

		public string OpeningPattern 
		{ 
			get {return _OpeningPattern;} 
			set 
			{
				_OpeningPattern  = value;
				SubItems[0].Text = _OpeningPattern;
			}
		}
 
		public string ClosingPattern 
		{ 
			get {return _ClosingPattern;} 
			set
			{
				_ClosingPattern  = value;
				SubItems[1].Text = _ClosingPattern;
			}
		}
 
		public string TagType
		{
			get {return _TagType;}
			set 
			{
				_TagType		 = value;
				SubItems[2].Text = _TagType;
			}
		}

		public bool IsContentTranslatable
		{
			get {return _IsContentTranslatable;}
			set
			{
				_IsContentTranslatable = value;
				// The flag is shown as localized text from ToLocalizedString, not as the raw
				// boolean.
				SubItems[3].Text       = _IsContentTranslatable.ToLocalizedString();
			}
		}
		#endregion

	}
}
