/*
 * A list view row that shows one HTML parser element's settings in columns and keeps the setting
 * objects alongside. Setters for the name, condition, protection, tag type, context and formatting
 * store the value and rewrite the matching column: Text is column 0, and sub-items 1 to 5 hold the
 * condition path, protection, tag type, context and formatting text. Attributes, whitespace
 * handling, segmentation hint and CanHide are stored but not shown.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser.Conditions;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Filters.UI.Html.Parser
{
	public class HtmlParserElementListViewItem : ListViewItem
	{
		private string _elementName;
		private RuleTagType _tagType;
		private HtmlContextInformationProperties _context;
		private ContentProtection _contentProtection;
		private FormattingGroupSettings _formatting;
		private ConditionExpression _conditionExpression;
		
		public string ElementName
		{
			get
			{
				return _elementName;
			}
			set
			{
				_elementName = value;
				Text = _elementName;
			}
		}

		public ComplexObservableList<HtmlParserAttribute> Attributes
		{
			get;
			set;
		}

		public ConditionExpression ConditionExpression
		{
			get
			{
				return _conditionExpression;
			}
			set
			{
				_conditionExpression = value;
				// Index 1 exists only after the element constructor has added its sub-items; on a
				// row from the parameterless constructor, this and the other column setters index
				// past the end.
				SubItems[1].Text = _conditionExpression.ConditionPath;
			}
		}

		public HtmlContextInformationProperties Context
		{
			get
			{
				return _context;
			}
			set
			{
				_context = value;
				SubItems[4].Text = _context.GetContextInfoDescription();
			}
		}

		public ContentProtection ContentProtection
		{
			get
			{
				return _contentProtection;
			}
			set
			{
				_contentProtection = value;
				SubItems[2].Text = GetDisplayValue(_contentProtection);
			}
		}

		/// <summary>
		/// Maps the three known protection values to resource strings; any other value falls back
		/// to its enum name.
		/// </summary>
		private string GetDisplayValue(ContentProtection _contentProtection)
		{
			switch (_contentProtection)
			{
				case ContentProtection.Protected:
					return StringResources.Protected;
				case ContentProtection.TranslatableContent:
					return StringResources.AlwaysTranslatableText;
				case ContentProtection.Inherit:
					return StringResources.InheritTranslation;
			}
			return _contentProtection.ToString();
		}

		public RuleTagType TagType
		{
			get
			{
				return _tagType;
			}
			set
			{
				_tagType = value;
				SubItems[3].Text = _tagType.ToString();
			}
		}

		public FormattingGroupSettings Formatting
		{
			get
			{
				return _formatting;
			}
			set
			{
				_formatting = value;
				SubItems[5].Text = _formatting.FormattingDescription;
			}
		}

		public string WhitespaceHandling
		{
			get;
			set;
		}

		public SegmentationHint SegmentationHint
		{
			get;
			set;
		}

		public bool CanHide
		{
			get;
			set;
		}

		public HtmlParserElementListViewItem()
		{
		}

		public HtmlParserElementListViewItem(HtmlParserElement element)
		{
			// A null element leaves a row with empty text and no extra columns.
			if(element == null)
				return;

			ElementName = element.Name;

			// Adding in this order gives indices 1 to 5, which the setters below rely on.
			SubItems.Add(element.ConditionExpression.ConditionPath);

			SubItems.Add(element.ContentProtection.ToString());

			SubItems.Add(element.TagType.ToString());

			SubItems.Add(element.ContextInfo.GetContextInfoDescription());

			SubItems.Add(element.Formatting.FormattingDescription);

			// Replaces the raw enum name placed in column 2 with the display string.
			ContentProtection = element.ContentProtection;

			Context = element.ContextInfo;

			Formatting = element.Formatting;

			WhitespaceHandling = element.WhitespaceHandling;

			SegmentationHint = element.SegmentationHint;

			CanHide = element.CanHide;

			TagType = element.TagType;

			Attributes = element.Attributes;

			ConditionExpression = element.ConditionExpression;
		}
	}
}
