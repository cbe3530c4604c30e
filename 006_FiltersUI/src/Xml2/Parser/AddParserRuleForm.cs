/*
 * Edits one XML parser rule in a dialog: the caller builds the form, sets NamespaceUsageSetting to
 * choose between a free XPath editor and an element/attribute name picker, optionally loads an
 * existing rule with SetRuleUnderEdit, and after the dialog closes reads each value back through
 * the Get methods. The tag type combo drives the rest of the form, since its change handler
 * enables, disables and resets the controls that only apply to inline or to structure tags.
 * Formatting goes through a separate font dialog, and the result is kept as
 * FormattingGroupSettings. An OK click runs validation and keeps the dialog open by resetting
 * DialogResult when any check fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Xml;
using Filters.UI.Xml2.ImportRules;

namespace Filters.UI.Xml2.Parser
{
    public partial class AddParserRuleForm : Form
    {
        /// <summary>
        /// Property name the combo items expose for display; assigned as DisplayMember so each
        /// combo shows the item's DisplayValue text instead of its ToString.
        /// </summary>
        private const string DisplayValue = "DisplayValue";
        /// <summary>
        /// One font dialog reused for the life of the form; it holds the current formatting that
        /// ShowFormattingInTextBox reads back.
        /// </summary>
        private readonly FontFormattingForm _fontFormattingForm;
        /// <summary>
        /// Created in the constructor but placed in the layout only when NamespaceUsageSetting is
        /// set to NoNamespaces.
        /// </summary>
        private XPathRuleControl _xPathRuleControl;
        /// <summary>
        /// Deflated formatting returned by GetTagPairFormattingGroupSettings; it stays null until
        /// ShowFormattingInTextBox runs, so a new rule whose formatting was never edited returns
        /// null.
        /// </summary>
        private FormattingGroupSettings _formattingGroupSettings;
        private INameSelectionControl _nameRuleSelectionControl;
        private NamespaceUsage _namespaceUsageSetting;
        /// <summary>
        /// Reset on each OK click and set by the validators once they have shown a message box, so
        /// later checks are skipped and the dialog stays open.
        /// </summary>
        private bool _validationErrorShown;

        public AddParserRuleForm(bool showDropdownWithImportedMetadata, XmlSettingsImportMetadata importSettingsMetadata)
        {
            // Designer controls must exist first, because every step below adds items to or
            // selects in those combos.
            InitializeComponent();

            _fontFormattingForm = new FontFormattingForm();
            
            SetupNameSelectionControl(showDropdownWithImportedMetadata, importSettingsMetadata);                        
            SetupXPathRuleControl();
            PopulateTagTypeCombobox();
            PopulateTranslateCombobox();
            PopulateWhitespaceCombobox();
            PopulateSegmentationHintCombobox();
            // Selecting index 0 in the tag type combo here fires
            // tagTypeComboBox_SelectedIndexChanged, so a new form opens in the structure state
            // with formatting and the can-hide box disabled.
            SetDefaultSelections();
        }

        private void SetupXPathRuleControl()
        {
            // Docked to fill its table cell once InitializeControlForRuleType adds it to
            // tableLayoutPanel2.
            _xPathRuleControl = new XPathRuleControl { Dock = DockStyle.Fill };
        }

        private void SetupNameSelectionControl(bool showDropdownWithImportedMetadata, XmlSettingsImportMetadata importSettingsMetadata)
        {
            // The cast to INameSelectionControl gives the conditional one common type;
            // InitializeControlForRuleType later adds the control with "as UserControl", so each
            // implementation used here has to be a UserControl for that to work.
            _nameRuleSelectionControl = showDropdownWithImportedMetadata
                ? new ImportRules.NameSelectionInputControl(importSettingsMetadata) // Dropdown filled from the imported metadata
                : (INameSelectionControl)new NameSelectionInputControl(); // Plain name input

            // Lets the attribute name lock the tag type to structure while it is non-empty.
            _nameRuleSelectionControl.AttributeNameTextChanged += HandleAttributeNameTextChanged;

            _nameRuleSelectionControl.SetDock(DockStyle.Fill);
        }

        /// <summary>
        /// Loads an existing rule into the controls; NamespaceUsageSetting should already be set,
        /// because DisplayEditedRule branches on it. DisplayTagType runs before the length,
        /// context, formatting, SID, can-hide and comment values are shown, since the tag type
        /// change handler clears or resets those controls; moving it later would wipe the loaded
        /// values.
        /// </summary>
        public void SetRuleUnderEdit(ParserRule rule)
        {
            DisplayEditedRule(rule);
            DisplayTranslationType(rule);
            DisplayTagType(rule);
            DisplayWhitespaceSetting(rule);
            DisplaySegmentationHint(rule);
            DisplayMinMaxLengthRestriction(rule);
            DisplayContextInformation(rule);
            DisplayFormatting(rule);
            DisplaySidXPath(rule);
            DisplayCanHideSetting(rule);
            // Set last, after the tag type handler has had its chance to clear this box.
            commentXPathTextBox.Text = rule.CommentXPath;
        }

        private void DisplaySidXPath(ParserRule ruleUnderEdit)
        {
            sidXPathTextBox.Text = ruleUnderEdit.SidXPath;
        }

        private void DisplayCanHideSetting(ParserRule ruleUnderEdit)
        {
            canHideCheckBox.Checked = ruleUnderEdit.CanHide;
        }

        /// <summary>
        /// With no namespaces the stored selector goes into the XPath editor unchanged; otherwise
        /// it is split into element and attribute names, the reverse of what GetXPathSelector
        /// composes with GetElementTypeFormat.
        /// </summary>
        private void DisplayEditedRule(ParserRule ruleUnderEdit)
        {
            if (NamespaceUsageSetting == NamespaceUsage.NoNamespaces)
            {
                _xPathRuleControl.XPathText = ruleUnderEdit.XPathSelector;
            }
            else
            {
                string elementName, attributeName;
                ElementRuleTypeFormatService.GetComponents(ruleUnderEdit.XPathSelector, out elementName, out attributeName);                
                _nameRuleSelectionControl.SetAttributeName(attributeName);                
                _nameRuleSelectionControl.SetElementName(elementName);                
            }
        }
        
        /// <summary>
        /// Hidden from designer serialization, so InitializeComponent never sets it and the
        /// controls are placed only when a caller sets it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NamespaceUsage NamespaceUsageSetting
        {
            get
            {
                return _namespaceUsageSetting;
            }
            set
            {
                _namespaceUsageSetting = value;
                // Each set adds the matching name or XPath control to tableLayoutPanel2 and shows
                // or hides the fields that apply to that mode.
                InitializeControlForRuleType();
            }
        }

        private void DisplayFormatting(ParserRule ruleUnderEdit)
        {
            // Pushes the rule's formatting into the font dialog, then ShowFormattingInTextBox
            // reads it back, which sets both _formattingGroupSettings and the description text.
            var fontInformation = FormattingInflator.InflateFormattingToDictionary(ruleUnderEdit.TagPairFormattingSettings);
            _fontFormattingForm.SetFormatSettings(fontInformation);
            ShowFormattingInTextBox();
        }

        private void DisplaySegmentationHint(ParserRule ruleUnderEdit)
        {
            // Selects the first item whose Value equals the rule's hint and stops; if none matches
            // the earlier selection stays, which on a fresh form is index 2, MayExclude.
            foreach (var item in segmentationHintComboBox.Items)
            {
                SegmentationHintItem currentItem = item as SegmentationHintItem;
                if (currentItem.Value == ruleUnderEdit.SegmentationHint)
                {
                    segmentationHintComboBox.SelectedItem = currentItem;
                    return;
                }
            }
        }

        private void DisplayWhitespaceSetting(ParserRule ruleUnderEdit)
        {
            // First matching item wins; with no match the default InheritFromParent at index 0
            // stays selected.
            foreach (var item in whiteSpaceComboBox.Items)
            {
                var currentItem = item as WhitespaceItem;
                if (currentItem.Value == ruleUnderEdit.WhitespaceSetting)
                {
                    whiteSpaceComboBox.SelectedItem = currentItem;
                    return;
                }
            }
        }

        private void DisplayContextInformation(ParserRule ruleUnderEdit)
        {
            // An empty context list leaves whatever the control already holds, for example the
            // empty XmlContextProperties set by the tag type handler for an inline tag.
            if (ruleUnderEdit.ContextProperties.Items.Any())
            {
                contextInformationPropertiesControl1.XmlContextProperties = ruleUnderEdit.ContextProperties;
            }
        }

        private void DisplayMinMaxLengthRestriction(ParserRule ruleUnderEdit)
        {
            // A null value keeps the control's current properties, which starts as the empty ones
            // set in InitializeComponent.
            if (ruleUnderEdit.AdvancedTagProperties != null)
            {
                lengthRestrictionsControl1.AdvancedTagProperties = ruleUnderEdit.AdvancedTagProperties;
            }
        }

        private void DisplayTagType(ParserRule ruleUnderEdit)
        {
            // Only the exact string "yes" counts as inline; any other value, including null,
            // selects structure. This matches GetWithinTextStatus, which writes "yes" or "no".
            if (ruleUnderEdit.RuleTagType == "yes")
            {
                SetTagTypeAsInline();
            }
            else
            {
                SelectStructureTagType();
            }
        }

        private void SetTagTypeAsInline()
        {
            // Index 1 is the Inline item, the second one added by PopulateTagTypeCombobox.
            this.tagTypeComboBox.SelectedIndex = 1;
        }

        private void SelectStructureTagType()
        {
            // Index 0 is the Structure item; a change in index fires
            // tagTypeComboBox_SelectedIndexChanged, while reselecting the current index does not.
            tagTypeComboBox.SelectedIndex = 0;
        }

        private void DisplayTranslationType(ParserRule ruleUnderEdit)
        {
            // The loop has no early exit, so if several items matched the last one would stay
            // selected; with no match the default "inherit" stays.
            foreach (var item in translateComboBox.Items)
            {
                var ruleItem = item as TranslateRuleItem;
                if (ruleItem.Value == ruleUnderEdit.TranslateType)
                {
                    translateComboBox.SelectedItem = ruleItem;
                }
            }
        }

        private void SelectTranslateRuleAsInherit()
        {
            this.translateComboBox.SelectedIndex = 0;
        }

        private void SetDefaultSelections()
        {
            SelectTranslateRuleAsInherit();
            SelectStructureTagType();
            whiteSpaceComboBox.SelectedIndex = 0;
            // Index 2 is MayExclude in the order PopulateSegmentationHintCombobox adds the items.
            segmentationHintComboBox.SelectedIndex = 2;
        }

        private void InitializeControlForRuleType()
        {
            if (NamespaceUsageSetting == NamespaceUsage.NoNamespaces)
            {
                // Row 2 of tableLayoutPanel2, spanning both columns.
                this.tableLayoutPanel2.Controls.Add(_xPathRuleControl, 0, 2);
                this.tableLayoutPanel2.SetColumnSpan(_xPathRuleControl, 2);
                this.lengthRestrictionsControl1.Show();
                this.sidXPathLabel.Show();
                this.sidXPathTextBox.Show();
                this.commentXPathLabel.Show();
                this.commentXPathTextBox.Show();
            }
            else
            {
                // Length limits, SID XPath and comment XPath are only offered for plain XPath
                // rules, so they are hidden in this mode.
                this.tableLayoutPanel2.Controls.Add(_nameRuleSelectionControl as UserControl, 0, 2);
                this.tableLayoutPanel2.SetColumnSpan((_nameRuleSelectionControl as UserControl), 2);
                this.lengthRestrictionsControl1.Hide();
                this.sidXPathLabel.Hide();
                this.sidXPathTextBox.Hide();
                this.commentXPathLabel.Hide();
                this.commentXPathTextBox.Hide();
            }            
        }

        private void HandleAttributeNameTextChanged(string attributeName)
        {
            // A rule that names an attribute is forced to a structure tag, and the combo is locked
            // so it cannot be switched to inline; clearing the attribute name unlocks it again.
            if (!string.IsNullOrEmpty(attributeName))
            {
                SelectStructureTagType();
                tagTypeComboBox.Enabled = false;
            }
            else
            {
                tagTypeComboBox.Enabled = true;
            }
        }

        private void tagTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Inline tags get formatting, segmentation hint and can-hide; structure tags get
            // context information, SID XPath, comment XPath and length limits. Each branch clears
            // or resets the values that do not apply, so the Get methods return empty or default
            // values for them.
            if (IsInlineTag())
            {
                this.segmentationHintComboBox.Enabled = true;
                this.editFormattingButton.Enabled = true;
                this.formattingTextBox.Enabled = true;
                this.formattingLabel.Enabled = true;
                this.canHideCheckBox.Enabled = true;
               

                this.CustomContextGroupBox.Enabled = false;
                // Replaced with a new empty object so GetContextProperties returns no items for an
                // inline rule.
                this.contextInformationPropertiesControl1.XmlContextProperties = new XmlContextProperties();

                this.sidXPathTextBox.Clear();
                this.sidXPathTextBox.Enabled = false;
                this.sidXPathLabel.Enabled = false;

                this.commentXPathTextBox.Clear();
                this.commentXPathTextBox.Enabled = false;
                this.commentXPathLabel.Enabled = false;

                // Replaced with a new empty object so GetAdvancedTagProperties returns no length
                // limits for an inline rule.
                this.lengthRestrictionsControl1.AdvancedTagProperties = new XmlAdvancedTagProperties();
                this.lengthRestrictionsControl1.Enabled = false;
            }
            else
            {
                this.segmentationHintComboBox.Enabled = false;
                this.editFormattingButton.Enabled = false;
                // Only the description text is cleared here; _formattingGroupSettings keeps its
                // last value.
                this.formattingTextBox.Clear();
                this.formattingTextBox.Enabled = false;
                this.formattingLabel.Enabled = false;

                this.CustomContextGroupBox.Enabled = true;

                this.sidXPathTextBox.Enabled = true;
                this.sidXPathLabel.Enabled = true;

                this.commentXPathTextBox.Enabled = true;
                this.commentXPathLabel.Enabled = true;

                this.lengthRestrictionsControl1.Enabled = true;

                this.canHideCheckBox.Enabled = false;
                // Unchecked as well as disabled, so GetCanHideSetting returns false for every
                // structure tag.
                this.canHideCheckBox.Checked = false;
            }
        }

        private void PopulateWhitespaceCombobox()
        {
            whiteSpaceComboBox.DisplayMember = DisplayValue;
            // Item order sets the indexes that SetDefaultSelections relies on: 0
            // InheritFromParent, 1 AlwaysPreserve, 2 NormalizeWithXmlSpaceOverride, 3
            // AlwaysNormalize.
            whiteSpaceComboBox.Items.Add(new WhitespaceItem { DisplayValue = StringResources.WhitespaceInheritFromParent, Value = "InheritFromParent" });
            whiteSpaceComboBox.Items.Add(new WhitespaceItem { DisplayValue = StringResources.WhitespaceAlwaysPreserve, Value = "AlwaysPreserve" });
            whiteSpaceComboBox.Items.Add(new WhitespaceItem { DisplayValue = StringResources.WhitespaceNormalizeUnless, Value = "NormalizeWithXmlSpaceOverride" });
            whiteSpaceComboBox.Items.Add(new WhitespaceItem { DisplayValue = StringResources.WhitespaceAlwaysNormalize, Value = "AlwaysNormalize" });
        }

        private void PopulateTranslateCombobox()
        {
            translateComboBox.DisplayMember = DisplayValue;
            // Index 0 must stay "inherit" because SelectTranslateRuleAsInherit selects it by
            // position.
            translateComboBox.Items.Add(new TranslateRuleItem { DisplayValue = StringResources.TranslateRuleInherit, Value = "inherit" });
            translateComboBox.Items.Add(new TranslateRuleItem { DisplayValue = StringResources.TranslateRuleYes, Value = "yes" });
            translateComboBox.Items.Add(new TranslateRuleItem { DisplayValue = StringResources.TranslateRuleNo, Value = "no" });
        }

        private void PopulateTagTypeCombobox()
        {
            tagTypeComboBox.DisplayMember = DisplayValue;
            // Order matters: IsInlineTag and the Select methods work by index, 0 for structure and
            // 1 for inline; the items' Value is not read in this form.
            tagTypeComboBox.Items.Add(new TagTypeItem { DisplayValue = StringResources.TagTypeStructure, Value = StringResources.StructureStatusText });
            tagTypeComboBox.Items.Add(new TagTypeItem { DisplayValue = StringResources.TagTypeInline, Value = StringResources.InlineStatusText });
        }

        private void PopulateSegmentationHintCombobox()
        {
            segmentationHintComboBox.DisplayMember = DisplayValue;
            // Order gives 0 IncludeWithText, 1 Include, 2 MayExclude, 3 Exclude;
            // SetDefaultSelections picks index 2.
            segmentationHintComboBox.Items.Add(new SegmentationHintItem { DisplayValue = StringResources.SegmentationHint_IncludeWithText, Value = SegmentationHint.IncludeWithText });
            segmentationHintComboBox.Items.Add(new SegmentationHintItem { DisplayValue = StringResources.SegmentationHint_Include, Value = SegmentationHint.Include });
            segmentationHintComboBox.Items.Add(new SegmentationHintItem { DisplayValue = StringResources.SegmentationHint_MayExclude, Value = SegmentationHint.MayExclude });
            segmentationHintComboBox.Items.Add(new SegmentationHintItem { DisplayValue = StringResources.SegmentationHint_Exclude, Value = SegmentationHint.Exclude });
        }

        private void editFormattingButton_Click(object sender, EventArgs e)
        {
            // Loads the last accepted formatting into the dialog, or an empty dictionary when none
            // exists yet, so the dialog opens on the current state.
            IDictionary<string, string> fontInformation = _formattingGroupSettings == null
                                                                  ? new Dictionary<string, string>()
                                                                  : FormattingInflator.InflateFormattingToDictionary(_formattingGroupSettings);
            _fontFormattingForm.SetFormatSettings(fontInformation);
            // On Cancel, _formattingGroupSettings and the text box keep their earlier values.
            if (_fontFormattingForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            ShowFormattingInTextBox();
        }

        private void ShowFormattingInTextBox()
        {
            // Copies each item the font dialog reports into a new group and deflates it to
            // settings; the text box shows the dialog's own description of the same settings.
            var formattingGroup = new FormattingGroup();
            foreach (IFormattingItem item in _fontFormattingForm.GetFormatSettings())
            {
                formattingGroup.Add(item);
            }
            _formattingGroupSettings = FormattingInflator.DeflateFormatting(formattingGroup);
            this.formattingTextBox.Text = _fontFormattingForm.GetFormattingDescription();
        }
        
        private void buttonPanel1_ButtonClicked_1(Button sender, Buttons buttonType)
        {
            // Cancel closes the dialog without any validation.
            if (buttonType == Buttons.Cancel)
            {
                return;
            }
            _validationErrorShown = false;
            // Only the check for the active input mode runs: either the XPath text or the element
            // and attribute names.
            if (NamespaceUsageSetting == NamespaceUsage.NoNamespaces)
            {
                ValidateXPathRule();
            }
            else
            {
                ValidateElementTypeRule();                
            }

            // Minimum and maximum length are checked in that order, each only when no message has
            // been shown yet, so the user sees at most one message per click from these steps. The
            // checks run in both modes, including when the length control is hidden.
            if (!_validationErrorShown)
            {
                _validationErrorShown = this.lengthRestrictionsControl1.ValidateMinLength();
            }

            if (!_validationErrorShown)
            {
                _validationErrorShown = this.lengthRestrictionsControl1.ValidateMaxLength();
            }
            if (_validationErrorShown)
            {
                // Setting the form's DialogResult to None keeps a modal form open after the OK
                // click.
                this.DialogResult = DialogResult.None;
            }
        }

        private void ValidateElementTypeRule()
        {
            // both element name and attribute name are empty
            if (string.IsNullOrEmpty(_nameRuleSelectionControl.GetElementName())
                && string.IsNullOrEmpty(_nameRuleSelectionControl.GetAttributeName()))
            {
                MessageBox.Show(StringResources.NameCannotBeEmptyMessage, StringResources.CannotBeEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _validationErrorShown = true;
            }

            // A non-empty element name is checked for slashes and validity; the attribute is then
            // checked only if nothing has failed so far. For example, element "a/b" with attribute
            // "id" shows only the slash message.
            if (!string.IsNullOrEmpty(_nameRuleSelectionControl.GetElementName()))
            {
                ValidateElementRule();
            }

            if (!_validationErrorShown && !string.IsNullOrEmpty(_nameRuleSelectionControl.GetAttributeName()))
            {
                ValidateAttributeRule();
            }
        }

        private void ValidateXPathRule()
        {
            // Whitespace-only text is rejected as empty: "  " trims to "" and fails. The text
            // GetXPathSelector returns is not trimmed.
            if (string.IsNullOrEmpty(_xPathRuleControl.XPathText) || string.IsNullOrEmpty(_xPathRuleControl.XPathText.Trim()))
            {
                MessageBox.Show(StringResources.AddXmlParserRuleFormXPathFieldCannotBeEmpty, StringResources.CannotBeEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _validationErrorShown = true;
            }
        }

        private void ValidateAttributeRule()
        {
            // Any "/" in the attribute name is rejected before the name check, for example "a/b".
            if (_nameRuleSelectionControl.GetAttributeName().IndexOf("/") > -1)
            {
                MessageBox.Show(StringResources.AddXmlParserRuleFormAttributeFieldCannotHaveSlashes, StringResources.AddXmlParserRuleFormCannotHaveSlashesTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }
            
            // Runs only for attribute names with no slash; an invalid name shows its own message
            // and sets the flag.
            if (!ElementNameValidation.IsValid(_nameRuleSelectionControl.GetAttributeName()))
            {
                MessageBox.Show(StringResources.AddXMLParserRuleInvalidEntryAttribute, StringResources.AddXMLParserRuleInvalidEntryTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _validationErrorShown = true;
            }
        }

        private void ValidateElementRule()
        {
            // element name empty
            if (string.IsNullOrEmpty(_nameRuleSelectionControl.GetElementName()))
            {
                MessageBox.Show(StringResources.NameCannotBeEmptyMessage, StringResources.CannotBeEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _validationErrorShown = true;
                return;
            }

            // element name contains slash
            if (_nameRuleSelectionControl.GetElementName().IndexOf("/") > -1)
            {
                MessageBox.Show(StringResources.AddXmlParserRuleFormElementFieldCannotHaveSlashes, StringResources.AddXmlParserRuleFormCannotHaveSlashesTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _validationErrorShown = true;
                return;
            }

            // Final check of the name's syntax once it is non-empty and has no slash.
            if (!ElementNameValidation.IsValid(_nameRuleSelectionControl.GetElementName()))
            {
                MessageBox.Show(StringResources.AddXMLParserRuleInvalidEntry, StringResources.AddXMLParserRuleInvalidEntryTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _validationErrorShown = true;
            }
        }

        public string GetXPathSelector()
        {
            // Returns the XPath text as typed, or in namespace mode composes the selector from the
            // two names, the format DisplayEditedRule splits again.
            if (NamespaceUsageSetting == NamespaceUsage.NoNamespaces)
            {
                return _xPathRuleControl.XPathText;
            }
            else
            {
                return ElementRuleTypeFormatService.GetElementTypeFormat(_nameRuleSelectionControl.GetElementName(), _nameRuleSelectionControl.GetAttributeName());
            }
        }

        public string GetTranslateStatus()
        {
            // With no selection, -1, the rule still reports "inherit", the same value as the
            // default item.
            if (translateComboBox.SelectedIndex == -1)
            {
                return "inherit";
            }
            else
            {
                return (this.translateComboBox.SelectedItem as TranslateRuleItem)?.Value;
            }
        }

        public string GetWithinTextStatus()
        {
            // Any index other than 1, including -1, counts as structure and gives "no".
            if (!IsInlineTag())
            {
                return "no";
            }
            else
            {
                return "yes";
            }
        }

        private bool IsInlineTag()
        {
            // Index 1 is Inline in the order PopulateTagTypeCombobox adds the items.
            return this.tagTypeComboBox.SelectedIndex == 1;
        }

        public XmlContextProperties GetContextProperties()
        {
            return this.contextInformationPropertiesControl1.XmlContextProperties;
        }

        public XmlAdvancedTagProperties GetAdvancedTagProperties()
        {
            return this.lengthRestrictionsControl1.AdvancedTagProperties;
        }

        public FormattingGroupSettings GetTagPairFormattingGroupSettings()
        {
            return _formattingGroupSettings;
        }

        public string GetWhitespaceSetting()
        {
            // Relies on a selection always existing: SetDefaultSelections selects index 0 and the
            // DropDownList style allows only list items.
            return (this.whiteSpaceComboBox.SelectedItem as WhitespaceItem).Value;
        }

        public SegmentationHint GetSegmentationHint()
        {
            // Same reliance on a selection, index 2 by default. The value is returned even when
            // the combo is disabled for a structure tag.
            return (this.segmentationHintComboBox.SelectedItem as SegmentationHintItem).Value;
        }

        public string GetSidXPath()
        {
            // Empty for inline tags, since the tag type handler clears this box.
            return this.sidXPathTextBox.Text;
        }

        public string GetCommentXPath()
        {
            return this.commentXPathTextBox.Text;
        }

        public bool GetCanHideSetting()
        {
            // Always false for structure tags, because the tag type handler unchecks it.
            return this.canHideCheckBox.Checked;
        }
    }
}
