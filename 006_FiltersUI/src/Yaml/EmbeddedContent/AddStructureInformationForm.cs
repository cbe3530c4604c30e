/*
 * Offers the document structure display names that the caller has not listed yet and returns the
 * chosen one through SelectedStructureInfo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;

namespace Filters.UI.Yaml.EmbeddedContent
{
	/// <summary>
	/// Picks a document structure for the regex embedded content processor: the node default or
	/// a standard context type, by display name, among those not listed yet. OK is enabled only
	/// while one is selected.
	/// </summary>
	public class AddStructureInformationForm : Form
	{
		private Label _structureLabel;
		private ComboBox _structureComboBox;
		private Button _okButton;
		private Button _cancelButton;

		public AddStructureInformationForm(List<string> structureInfos)
		{
			InitializeComponent();
			// Distinct drops display names shared by several context types, and Except drops the
			// ones the caller already lists. For example, with the default already listed, only
			// the standard names remain.
			var names = new[] { StringResources.DefaultParserRuleContext }.Concat(Constants.StandardContextTypeDisplayNames.Value.Values).Distinct().Except(structureInfos);
			_structureComboBox.Items.AddRange(names.Cast<object>().ToArray());
			_structureComboBox.SelectedIndex = _structureComboBox.Items.Count > 0 ? 0 : -1;
			// When every name is already listed the list is empty and OK stays disabled; Cancel
			// still closes the dialog.
			_okButton.Enabled = _structureComboBox.SelectedIndex >= 0;
		}

		/// <summary>The display name of the chosen structure.</summary>
		public string SelectedStructureInfo => (string)_structureComboBox.SelectedItem;

		private void InitializeComponent()
		{
			_structureLabel = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 15), Name = "_structureLabel", Text = "Document structure:" };
			_structureComboBox = new ComboBox { Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, 36), Name = "_structureComboBox", Size = new System.Drawing.Size(400, 21) };
			_okButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK, Location = new System.Drawing.Point(254, 76), Name = "_okButton", Text = "OK" };
			_cancelButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(338, 76), Name = "_cancelButton", Text = "Cancel" };
			SuspendLayout();
			AcceptButton = _okButton;
			CancelButton = _cancelButton;
			ClientSize = new System.Drawing.Size(424, 110);
			Controls.Add(_structureLabel);
			Controls.Add(_structureComboBox);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddStructureInformationForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Add Document Structure";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
