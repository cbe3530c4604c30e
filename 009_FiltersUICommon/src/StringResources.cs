/*
 * Gives typed access to the library's localized strings. One ResourceManager, created on first
 * use, reads the embedded resource, and each property fetches its string by a key equal to the
 * property's name. Nothing is cached per string, so every read asks the manager again for the
 * current UI culture's text. A key absent from the resources yields null.
 */
namespace Filters.UI.Common
{
	/// <summary>
	/// The strings of Filters.UI.Common, from StringResources.resx.
	/// </summary>
	internal static class StringResources
	{
		/// <summary>
		/// Null until the first ResourceManager read; the getter fills it.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Checked on every read; the manager is built once and then reused by every
				// property.
				if (resourceMan == null)
				{
					// The base name must equal the embedded resource's name, namespace plus file
					// name without extension. With a mismatch, lookups throw
					// MissingManifestResourceException.
					resourceMan = new global::System.Resources.ResourceManager("Filters.UI.Common.StringResources", typeof(StringResources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Each property is one lookup. Renaming a property without renaming the resource key, or
		/// the reverse, makes it return null.
		/// </summary>
		internal static string AddCustomFontForm_Error_NoName => ResourceManager.GetString("AddCustomFontForm_Error_NoName");

		internal static string AddCustomFontForm_NameLabel => ResourceManager.GetString("AddCustomFontForm_NameLabel");

		internal static string AddCustomFontForm_Title => ResourceManager.GetString("AddCustomFontForm_Title");

		internal static string AddEditQuickInsertDialog_Description => ResourceManager.GetString("AddEditQuickInsertDialog_Description");

		internal static string AddEditQuickInsertDialog_Error_DuplicateName => ResourceManager.GetString("AddEditQuickInsertDialog_Error_DuplicateName");

		internal static string AddEditQuickInsertDialog_Error_NoName => ResourceManager.GetString("AddEditQuickInsertDialog_Error_NoName");

		internal static string AddEditQuickInsertDialog_Name => ResourceManager.GetString("AddEditQuickInsertDialog_Name");

		internal static string AddEditQuickInsertDialog_ShowOnToolbar => ResourceManager.GetString("AddEditQuickInsertDialog_ShowOnToolbar");

		internal static string AddEditQuickInsertDialog_Type => ResourceManager.GetString("AddEditQuickInsertDialog_Type");

		internal static string AddEditQuickTagDialog_Title_Add => ResourceManager.GetString("AddEditQuickTagDialog_Title_Add");

		internal static string AddEditQuickTagDialog_Title_Edit => ResourceManager.GetString("AddEditQuickTagDialog_Title_Edit");

		internal static string AttributeGridControl_Name => ResourceManager.GetString("AttributeGridControl_Name");

		internal static string AttributeGridControl_Value => ResourceManager.GetString("AttributeGridControl_Value");

		internal static string ButtonPanel_CancelButton => ResourceManager.GetString("ButtonPanel_CancelButton");

		internal static string ButtonPanel_OkButton => ResourceManager.GetString("ButtonPanel_OkButton");

		internal static string CMT_AddLang => ResourceManager.GetString("CMT_AddLang");

		internal static string CMT_NewSource => ResourceManager.GetString("CMT_NewSource");

		internal static string CMT_NewTarget => ResourceManager.GetString("CMT_NewTarget");

		internal static string CMT_Remove => ResourceManager.GetString("CMT_Remove");

		/// <summary>
		/// Name of the embedded content settings page, set in its constructor.
		/// </summary>
		internal static string EmbeddedContentSettingsPage_Name => ResourceManager.GetString("EmbeddedContentSettingsPage_Name");

		internal static string EmbeddedContent_Enable => ResourceManager.GetString("EmbeddedContent_Enable");

		/// <summary>
		/// Caption of the regex match rules dialog.
		/// </summary>
		internal static string EmbeddedContent_MatchRules => ResourceManager.GetString("EmbeddedContent_MatchRules");

		internal static string EmbeddedContent_StructureInfos => ResourceManager.GetString("EmbeddedContent_StructureInfos");

		internal static string EmbeddedProcessorComboBox_NotAvailable => ResourceManager.GetString("EmbeddedProcessorComboBox_NotAvailable");

		internal static string FontMappingControl_CannotAddSourceFont => ResourceManager.GetString("FontMappingControl_CannotAddSourceFont");

		internal static string FontMappingControl_CannotAddSourceFontTitle => ResourceManager.GetString("FontMappingControl_CannotAddSourceFontTitle");

		internal static string FontMappingSettingsPage_Name => ResourceManager.GetString("FontMappingSettingsPage_Name");

		/// <summary>
		/// Caption of the match rule dialog.
		/// </summary>
		internal static string MatchRuleForm_Title => ResourceManager.GetString("MatchRuleForm_Title");

		/// <summary>
		/// Text of the button that opens the advanced tag properties dialog.
		/// </summary>
		internal static string MatchRule_Advanced => ResourceManager.GetString("MatchRule_Advanced");

		/// <summary>
		/// Used both as the end expression label and as the third column header of the rules list.
		/// </summary>
		internal static string MatchRule_EndTag => ResourceManager.GetString("MatchRule_EndTag");

		internal static string MatchRule_Error_Empty => ResourceManager.GetString("MatchRule_Error_Empty");

		internal static string MatchRule_Error_Invalid => ResourceManager.GetString("MatchRule_Error_Invalid");

		internal static string MatchRule_IgnoreCase => ResourceManager.GetString("MatchRule_IgnoreCase");

		/// <summary>
		/// Serves three places: the placeholder choice, the first field's label while that choice
		/// is selected, and the type cell of placeholder rows.
		/// </summary>
		internal static string MatchRule_Placeholder => ResourceManager.GetString("MatchRule_Placeholder");

		/// <summary>
		/// Label beside the type choice and header of the first list column.
		/// </summary>
		internal static string MatchRule_RuleType => ResourceManager.GetString("MatchRule_RuleType");

		/// <summary>
		/// Header of the second list column and the first field's label for a tag pair.
		/// </summary>
		internal static string MatchRule_StartTag => ResourceManager.GetString("MatchRule_StartTag");

		/// <summary>
		/// Text of the tag pair choice and the type cell of tag pair rows.
		/// </summary>
		internal static string MatchRule_TagPair => ResourceManager.GetString("MatchRule_TagPair");

		/// <summary>
		/// Checkbox text and header of the fourth list column.
		/// </summary>
		internal static string MatchRule_TranslateContent => ResourceManager.GetString("MatchRule_TranslateContent");

		/// <summary>
		/// Put in the fourth column only for tag pairs marked translatable; other rows get an empty
		/// cell.
		/// </summary>
		internal static string MatchRule_Yes => ResourceManager.GetString("MatchRule_Yes");

		/// <summary>
		/// Texts of the add, edit and remove buttons beside the rules list.
		/// </summary>
		internal static string MatchRules_Add => ResourceManager.GetString("MatchRules_Add");

		internal static string MatchRules_Edit => ResourceManager.GetString("MatchRules_Edit");

		internal static string MatchRules_Remove => ResourceManager.GetString("MatchRules_Remove");

		internal static string NewFont => ResourceManager.GetString("NewFont");

		internal static string QuickInsertsSettingsPage_Name => ResourceManager.GetString("QuickInsertsSettingsPage_Name");

		internal static string QuickTagsListControl_TagDescription_Label => ResourceManager.GetString("QuickTagsListControl_TagDescription_Label");

		internal static string QuickTagsListControl_TagName_Label => ResourceManager.GetString("QuickTagsListControl_TagName_Label");

		internal static string QuickTagsSettingsPageControl_CommandIdHeaderContent => ResourceManager.GetString("QuickTagsSettingsPageControl_CommandIdHeaderContent");

		internal static string QuickTagsSettingsPageControl_DeleteConfirmation => ResourceManager.GetString("QuickTagsSettingsPageControl_DeleteConfirmation");

		internal static string QuickTagsSettingsPageControl_DeleteConfirmation_Multiple => ResourceManager.GetString("QuickTagsSettingsPageControl_DeleteConfirmation_Multiple");

		internal static string QuickTagsSettingsPageControl_DescriptionHeaderCaption => ResourceManager.GetString("QuickTagsSettingsPageControl_DescriptionHeaderCaption");

		internal static string QuickTagsSettingsPageControl_NameHeaderCaption => ResourceManager.GetString("QuickTagsSettingsPageControl_NameHeaderCaption");

		internal static string QuickTagsSettingsPageControl_ShowOnToolBarHeaderCaption => ResourceManager.GetString("QuickTagsSettingsPageControl_ShowOnToolBarHeaderCaption");

		internal static string SegmentationHint_Exclude => ResourceManager.GetString("SegmentationHint_Exclude");

		internal static string SegmentationHint_Include => ResourceManager.GetString("SegmentationHint_Include");

		internal static string SegmentationHint_IncludeWithText => ResourceManager.GetString("SegmentationHint_IncludeWithText");

		internal static string SegmentationHint_MayExclude => ResourceManager.GetString("SegmentationHint_MayExclude");

		internal static string TagPropertiesControl_Error_AttributeContainsInvalidCharacters => ResourceManager.GetString("TagPropertiesControl_Error_AttributeContainsInvalidCharacters");

		internal static string TagPropertiesControl_Error_DuplicateAttributeName => ResourceManager.GetString("TagPropertiesControl_Error_DuplicateAttributeName");

		internal static string TagPropertiesControl_Error_ElementContainsInvalidCharacters => ResourceManager.GetString("TagPropertiesControl_Error_ElementContainsInvalidCharacters");

		internal static string TagPropertiesControl_Error_NoAttributeName => ResourceManager.GetString("TagPropertiesControl_Error_NoAttributeName");

		internal static string TagPropertiesControl_Error_NoElementName => ResourceManager.GetString("TagPropertiesControl_Error_NoElementName");

		internal static string TagPropertiesControl_Error_NoTextEquivalent => ResourceManager.GetString("TagPropertiesControl_Error_NoTextEquivalent");

		internal static string TagPropertiesControl_Formatting_FontName => ResourceManager.GetString("TagPropertiesControl_Formatting_FontName");

		internal static string TagPropertiesControl_Formatting_FontSize => ResourceManager.GetString("TagPropertiesControl_Formatting_FontSize");

		internal static string TagPropertiesControl_Formatting_TextColor => ResourceManager.GetString("TagPropertiesControl_Formatting_TextColor");

		internal static string TextPropertiesControl_Error_NoEndText => ResourceManager.GetString("TextPropertiesControl_Error_NoEndText");

		internal static string TextPropertiesControl_Error_NoStartText => ResourceManager.GetString("TextPropertiesControl_Error_NoStartText");

		internal static string TextPropertiesControl_Error_NoText => ResourceManager.GetString("TextPropertiesControl_Error_NoText");

		internal static string TextPropertiesControl_StartText => ResourceManager.GetString("TextPropertiesControl_StartText");

		internal static string TextPropertiesControl_Text => ResourceManager.GetString("TextPropertiesControl_Text");

		/// <summary>
		/// Title of the message box that shows a match rule validation error.
		/// </summary>
		internal static string ValidationError => ResourceManager.GetString("ValidationError");
	}
}
