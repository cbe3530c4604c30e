/*
 * Lets the user pick an element name from import metadata and then one of that element's attribute
 * names. The element list is filled once in the constructor, and the attribute list is rebuilt
 * when the element selection changes or SetElementName sets the element text. Attribute changes
 * are passed to subscribers as plain strings.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.ImportRules
{
	using System;
	using System.Linq;

	public partial class NameSelectionInputControl : UserControl, INameSelectionControl
	{
		public event Action<string> AttributeNameTextChanged;

		private readonly XmlSettingsImportMetadata _importSettingsMetadata;

		public void SetAnchor(AnchorStyles anchorStyles)
		{
			Anchor = anchorStyles;
		}

		public void SetDock(DockStyle dockStyle)
		{
			Dock = dockStyle;
		}

		public NameSelectionInputControl(XmlSettingsImportMetadata importSettingsMetadata)
		{
			InitializeComponent();
			_importSettingsMetadata = importSettingsMetadata;
			foreach (var elementImportMetadata in importSettingsMetadata.Elements)
			{
				_elementNameComboBox.Items.Add(elementImportMetadata.Name);
			}
		}

		public string GetElementName()
		{
			return _elementNameComboBox.Text;
		}

		public void SetElementName(string value)
		{
			_elementNameComboBox.Text = value;
			UpdateAttributeList();
		}

		/// <summary>
		/// Starts with an empty entry so that no attribute can be chosen; the first element whose
		/// name matches the text exactly supplies the rest, and an unknown name leaves only the
		/// empty entry.
		/// </summary>
		private void UpdateAttributeList()
		{
			_attributeNameComboBox.Items.Clear();
			_attributeNameComboBox.Items.Add(string.Empty);

			var selectedElementName = _elementNameComboBox.Text;
			var elementImportMetadata = _importSettingsMetadata.Elements.FirstOrDefault(e => e.Name == selectedElementName);

			if (elementImportMetadata is null)
			{
				return;
			}

			foreach (var attributeName in elementImportMetadata.AttributeNames)
			{
				_attributeNameComboBox.Items.Add(attributeName);
			}
		}

		public string GetAttributeName()
		{
			return _attributeNameComboBox.Text;
		}

		public void SetAttributeName(string value)
		{
			_attributeNameComboBox.Text = value;
		}

		private void _attributeNameComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			// SelectedItem is null for typed text, so the event falls back to the combo box text.
			AttributeNameTextChanged?.Invoke(_attributeNameComboBox.SelectedItem as string ?? _attributeNameComboBox.Text);
		}

		private void _elementNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateAttributeList();
		}
	}
}
