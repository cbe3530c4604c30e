/*
 * Edits the settings of a markup element: an element name picked from or typed into a combo box,
 * its attributes in a grid, a can-hide flag, and either a formatting summary or a text equivalent,
 * depending on Standalone. The host must set Elements before ElementName, because the name lookup
 * enumerates that array. It must also assign FormattingGroupSettings before the edit button is
 * used, because the click handler reads both the settings and the parsed _formatting list.
 * Formatting round-trips through one FontFormattingForm: the settings are copied into a
 * dictionary, loaded into the form, read back as items and shown in a read-only text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
    public partial class TagMarkupDataControl : UserControl
    {
        private bool           _standalone;
        /// <summary>
        /// Created once in the constructor and reused for every load and edit, so it also parses a
        /// settings dictionary into formatting items for the summary.
        /// </summary>
        private readonly FontFormattingForm _form;
        /// <summary>
        /// Parsed formatting items shown in the summary box; null until FormattingGroupSettings is
        /// first assigned.
        /// </summary>
        private List<IFormattingItem>       _formatting;
        private FormattingGroupSettings     _formattingGroupSettings;

        /// <summary>
        /// Known elements offered in the combo box; null until Elements is assigned, and
        /// ElementName's setter depends on it.
        /// </summary>
        private IElementInfo[]              _elements;

        public TagMarkupDataControl()
        {
            InitializeComponent();
            _form = new FontFormattingForm();
        }

        #region Public Properties

        /// <summary>
        /// Switches between two layouts: standalone shows the text equivalent fields and hides the
        /// formatting row and the can-hide box, and non-standalone does the reverse.
        /// </summary>
        public bool Standalone
        {
            get { return _standalone; }
            set
            {
                _standalone = value;

                _formattingLabel.Visible       =
                    _fomattingTextBox.Visible  =
                    _editFormattingButton.Visible = !_standalone;

                _textEquivalentCheckBox.Visible =
                    _textEquivalentTextBox.Visible = _standalone;

                // Clearing the box before hiding it means a standalone definition never reports
                // CanHide as true; switching back shows the box again but does not restore an
                // earlier tick.
                if (_standalone)
                {
                    _canHideCheckBox.Checked = false;
                    _canHideCheckBox.Visible = false;
                }
                else
                {
                    _canHideCheckBox.Visible = true;
                }
            }
        }

        public string TextEquivalent
        {
            // Returns null rather than the typed text when the box is unticked, so text left in
            // the box is ignored.
            get { return _textEquivalentCheckBox.Checked ? _textEquivalentTextBox.Text : null; }
            set
            {
                _textEquivalentTextBox.Text = value;
                // Ticks the box only for a non-empty value; for example, setting "" clears it, so
                // TextEquivalent then returns null.
                _textEquivalentCheckBox.Checked = !string.IsNullOrEmpty(value);
            }
        }

        public bool CanHide
        {
            get { return _canHideCheckBox.Checked; }
            set { _canHideCheckBox.Checked = value; }
        }

        public string ElementName
        {
            // Returns the combo box text, which covers a selected element, a typed name, or a name
            // inserted by the setter.
            get { return _elementComboBox.Text; }
            set {
                // Matches by exact, case-sensitive name.
                IElementInfo element = _elements.FirstOrDefault(elementInfo => elementInfo.Name == value);

                if(element != null)
                {
                    _elementComboBox.SelectedItem = element;
                    return;
                }

                // A name not found in Elements is inserted as a plain string at the top and
                // selected, so an unknown element still shows its name; each such call adds
                // another entry. A null or empty unmatched value leaves the selection as it was.
                if(!string.IsNullOrEmpty(value))
                {
                    _elementComboBox.Items.Insert(0, value);
                    _elementComboBox.SelectedIndex = 0;
                }
            }
        }

        public IEnumerable<QuickTagAttributeData> Attributes
        {
            get { return _attributeGridControl.Attributes; }
            set { _attributeGridControl.Attributes = value; }
        }

        public FormattingGroupSettings FormattingGroupSettings
        {
            get { return _formattingGroupSettings; }
            set
            {
                // Assigning calls SetFormatting, which reads FormattingItems at once, so the value
                // must not be null.
                _formattingGroupSettings = value;
                SetFormatting();
            }
        }

        public IElementInfo[] Elements
        {
            get { return _elements; }
            set
            {
                _elements = value;

                // Clearing first also drops any names that ElementName's setter inserted earlier.
                _elementComboBox.Items.Clear();

                foreach (IElementInfo elementInfo in _elements)
                {
                    _elementComboBox.Items.Add(elementInfo);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks in a fixed order: element name present, element name a valid XML name, text
        /// equivalent filled when shown and ticked, then each attribute. With showMessage false it
        /// returns false silently; otherwise it also shows an error and focuses the offending
        /// field.
        /// </summary>
        public bool ValidateInput(bool showMessage)
        {
            if(string.IsNullOrEmpty(_elementComboBox.Text))
            {
                if(!showMessage)
                {
                    return false;
                }

                MessageBox.Show(this, StringResources.TagPropertiesControl_Error_NoElementName, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _elementComboBox.Focus();
                return false;
            }

            // XmlReader.IsName rejects, for example, "my tag" because of the space and "1abc"
            // because of the leading digit.
            if(!XmlReader.IsName(_elementComboBox.Text))
            {
                if (!showMessage)
                {
                    return false;
                }

                MessageBox.Show(this, StringResources.TagPropertiesControl_Error_ElementContainsInvalidCharacters,
                                StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _elementComboBox.Focus();
                return false;
            }

            // The Visible test limits this check to standalone mode, where the text equivalent
            // fields are shown.
            if(_textEquivalentCheckBox.Visible && _textEquivalentCheckBox.Checked &&
               string.IsNullOrEmpty(_textEquivalentTextBox.Text))
            {
                if(!showMessage)
                {
                    return false;
                }

                
                MessageBox.Show(this, StringResources.TagPropertiesControl_Error_NoTextEquivalent, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _textEquivalentTextBox.Focus();
                return false;
            }

            return VerifyAttributes(showMessage);
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Stops at the first attribute that fails; with messages on, the grid gets focus and that
        /// attribute is selected by name.
        /// </summary>
        private bool VerifyAttributes(bool showMessage)
        {
            foreach(QuickTagAttributeData attribute in Attributes)
            {
                if (!ValidateAttributeName(attribute.Name, showMessage))
                {
                    if (!showMessage)
                    {
                        return false;
                    }

                    _attributeGridControl.Focus();
                    _attributeGridControl.SelectAttribute(attribute.Name);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the same emptiness and XML-name checks used for the element, then a uniqueness
        /// check.
        /// </summary>
        private bool ValidateAttributeName(string attributeName, bool showMessage)
        {
            if(string.IsNullOrEmpty(attributeName))
            {
                if (showMessage)
                {
                    MessageBox.Show(this, StringResources.TagPropertiesControl_Error_NoAttributeName, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            }

            if (!XmlReader.IsName(attributeName))
            {
                if (showMessage)
                {
                    MessageBox.Show(this, StringResources.TagPropertiesControl_Error_AttributeContainsInvalidCharacters,
                        StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            }

            // Counts the name across all attributes with case-sensitive comparison, so two rows
            // named "id" both fail while "id" and "ID" pass; VerifyAttributes reports the first
            // duplicate it reaches.
            if(Attributes.Count(attribute => attribute.Name == attributeName) > 1)
            {
                if (showMessage)
                {
                    MessageBox.Show(this, StringResources.TagPropertiesControl_Error_DuplicateAttributeName,
                        StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the settings into a plain dictionary, lets the shared form parse it, keeps the
        /// resulting items and refreshes the summary.
        /// </summary>
        private void SetFormatting()
        {
            IDictionary<string, string> formattingItems = new Dictionary<string,string>();

            foreach (string key in FormattingGroupSettings.FormattingItems.Keys)
            {
                formattingItems.Add(key, FormattingGroupSettings.FormattingItems[key]);
            }

            _form.SetFormatSettings(formattingItems);
            _formatting = _form.GetFormatSettings();
            UpdateFormattingTextBox();
        }

        /// <summary>
        /// Reloads the form from the current settings before showing it, so the dialog opens with
        /// the saved values.
        /// </summary>
        private void _editFormattingButton_Click(object sender, EventArgs e)
        {
            IDictionary<string, string> formattingItems = new Dictionary<string, string>();
            FormattingGroup formattingGroup;

            foreach (string key in FormattingGroupSettings.FormattingItems.Keys)
            {
                formattingItems.Add(key, FormattingGroupSettings.FormattingItems[key]);
            }

            _form.SetFormatSettings(formattingItems);

            if (_form.ShowDialog(FindForm()) == DialogResult.OK)
            {
                // Only OK replaces the items; on cancel, _formatting keeps the list from the last
                // SetFormatting.
                _formatting = _form.GetFormatSettings();
                UpdateFormattingTextBox();
            }

            formattingGroup = new FormattingGroup();

            foreach (IFormattingItem item in _formatting)
            {
                formattingGroup.Add(item);
            }

            // Runs after both OK and cancel: the items are packed into a group, deflated back into
            // settings, and assigned through the property, which calls SetFormatting again and
            // rebuilds _formatting and the summary.
            FormattingGroupSettings = FormattingInflator.DeflateFormatting(formattingGroup);
        }

        /// <summary>
        /// Builds "label=value" pairs joined by ", ", with localized labels for FontName, FontSize
        /// and TextColor and the raw name for any other item. For example, FontName Arial and Bold
        /// True give "&lt;font name label&gt;=Arial, Bold=True"; an empty list gives an empty box.
        /// </summary>
        private void UpdateFormattingTextBox()
        {
            System.Text.StringBuilder formattingTextBuilder = new System.Text.StringBuilder();

            for (int i = 0; i < _formatting.Count; i++)
            {
                IFormattingItem formattingItem = _formatting[i];

                switch (formattingItem.FormattingName)
                {
                    case ("FontName"):
                        formattingTextBuilder.Append(StringResources.TagPropertiesControl_Formatting_FontName);
                        formattingTextBuilder.Append('=');
                        formattingTextBuilder.Append(formattingItem.StringValue);
                        break;
                    case ("FontSize"):
                        formattingTextBuilder.Append(StringResources.TagPropertiesControl_Formatting_FontSize);
                        formattingTextBuilder.Append('=');
                        formattingTextBuilder.Append(formattingItem.StringValue);
                        break;
                    case ("TextColor"):
                        formattingTextBuilder.Append(StringResources.TagPropertiesControl_Formatting_TextColor);
                        formattingTextBuilder.Append('=');
                        formattingTextBuilder.Append(formattingItem.StringValue);
                        break;
                    default:
                        formattingTextBuilder.Append(formattingItem.FormattingName);
                        formattingTextBuilder.Append('=');
                        formattingTextBuilder.Append(formattingItem.StringValue);
                        break;

                }

                // The separator goes only between items, never after the last one.
                if (i < _formatting.Count - 1)
                {
                    formattingTextBuilder.Append(", ");
                }
            }

            _fomattingTextBox.Text = formattingTextBuilder.ToString();
        }

        #endregion
    }
}
