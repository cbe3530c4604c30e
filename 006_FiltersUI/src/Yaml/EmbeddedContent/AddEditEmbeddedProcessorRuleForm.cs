/*
 * Shows a dialog for choosing a YAML parser rule path and an embedded processor ID, and returns
 * both as a new EmbeddedProcessorRule. The constructor fills the path list from the caller's
 * unused rules, with the edited rule's own path put first. It passes the processor IDs and the
 * current ID to the processor combo box. OK closes the dialog only when both a path and a
 * processor are chosen, and the caller then reads GetResultingRule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;

namespace Filters.UI.Yaml.EmbeddedContent
{
	/// <summary>
	/// Adds or edits a YAML embedded content rule: a parser rule (path) not yet given a processor,
	/// or the edited rule's own, and the embedded processor (a file type configuration) for its
	/// values. Without both the dialog stays open and says so beside the path.
	/// </summary>
	public class AddEditEmbeddedProcessorRuleForm : Form
	{
		private TableLayoutPanel _tableLayoutPanel;
		private Label _parserRuleLabel;
		private ComboBox _parserRuleComboBox;
		private Label _processorLabel;
		private EmbeddedProcessorIdComboBox _processorComboBox;
		private Button _okButton;
		private Button _cancelButton;
		private ErrorProvider _errorProvider;

		public AddEditEmbeddedProcessorRuleForm(EmbeddedProcessorRule rule, IList<string> embeddedProcessorIds, List<string> unusedParserRules)
		{
			InitializeComponent();
			Text = rule == null ? StringResources.AddEmbeddedContentProcessor : StringResources.EditEmbeddedContentProcessor;
			// When editing, the rule's own path goes first so it stays selectable. For example,
			// editing rule "a" with unused paths "b" and "c" lists a, b, c and selects a.
			var parserRules = rule == null ? unusedParserRules : new[] { rule.ParserRule }.Concat(unusedParserRules).ToList();
			_parserRuleComboBox.Items.AddRange(parserRules.Cast<object>().ToArray());
			// -1 leaves nothing selected when no path is left, so OK shows the error mark instead
			// of closing.
			_parserRuleComboBox.SelectedIndex = parserRules.Count > 0 ? 0 : -1;
			_processorComboBox.Initialize(embeddedProcessorIds, rule?.FileTypeId);
		}

		/// <summary>The rule as chosen.</summary>
		public EmbeddedProcessorRule GetResultingRule()
		{
			return new EmbeddedProcessorRule { ParserRule = (string)_parserRuleComboBox.SelectedItem, FileTypeId = _processorComboBox.SelectedFileTypeId };
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			var complete = _parserRuleComboBox.SelectedItem != null && !string.IsNullOrEmpty(_processorComboBox.SelectedFileTypeId);
			// An empty string clears an earlier error mark once the input is complete.
			_errorProvider.SetError(_parserRuleComboBox, complete ? string.Empty : StringResources.EmtpyTextFieldsDialogTitle);
			if (complete)
			{
				// The OK button has no DialogResult of its own, so setting it here is what closes
				// the dialog; incomplete input leaves the dialog open.
				DialogResult = DialogResult.OK;
			}
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_errorProvider = new ErrorProvider { ContainerControl = this };
			_parserRuleLabel = new Label { Anchor = AnchorStyles.Left, AutoSize = true, Name = "_parserRuleLabel", Text = "YAML path:" };
			_parserRuleComboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, Name = "_parserRuleComboBox" };
			_processorLabel = new Label { Anchor = AnchorStyles.Left, AutoSize = true, Name = "_processorLabel", Text = "Embedded content processor:" };
			_processorComboBox = new EmbeddedProcessorIdComboBox { Dock = DockStyle.Fill, Name = "_processorComboBox" };
			_okButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new System.Drawing.Point(254, 98), Name = "_okButton", Text = "OK" };
			_cancelButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(338, 98), Name = "_cancelButton", Text = "Cancel" };
			_okButton.Click += _okButton_Click;
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			_tableLayoutPanel.AutoSize = true;
			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_parserRuleLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_parserRuleComboBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_processorLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_processorComboBox, 1, 1);
			_tableLayoutPanel.Dock = DockStyle.Top;
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_tableLayoutPanel.Padding = new Padding(8);
			AcceptButton = _okButton;
			CancelButton = _cancelButton;
			ClientSize = new System.Drawing.Size(424, 132);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
			Controls.Add(_tableLayoutPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddEditEmbeddedProcessorRuleForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
