/*
 * Collects a structure type and an embedded processor id for one rule and writes them into the
 * EmbeddedProcessor object the caller hands in. The caller picks Add or Edit in the constructor,
 * sets StructureInfos, SubContentFileTypeConfigurationIds and EmbeddedProcessor, and then calls
 * InitializeComboBoxes, which reads all three. OK checks that both lists have a selection before
 * it copies anything, so a rejected click leaves the rule untouched. EmbeddedProcessor must
 * already exist when OK is pressed, because the values are written into it rather than into a new
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common;
using Filters.UI.Common.AdministrationUI;
using Filters.UI.Json.Parser;
using Garletor.FileTypeSupport.Filters.Json.Constants;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using Resources = Filters.UI.Json.Properties.Resources;

namespace Filters.UI.Json.EmbeddedContent
{
	/// <summary>
	/// Adds or edits a JSON embedded content rule: the document structure whose text goes to an
	/// embedded processor, and the processor (a file type configuration). Adding offers the
	/// structures not yet used; editing keeps the rule's structure. OK writes the choice into
	/// EmbeddedProcessor; without both a structure and a processor the dialog stays open and says
	/// so beside the structure.
	/// </summary>
	public class AddEditJsonEmbeddedContentDataForm : Form
	{
		private readonly JsonPathAttributeDialogMode _mode;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _structureLabel;
		private ComboBox _structureComboBox;
		private Label _processorLabel;
		private EmbeddedProcessorIdComboBox _processorComboBox;
		private Button _okButton;
		private Button _cancelButton;
		private ErrorProvider _errorProvider;

		public AddEditJsonEmbeddedContentDataForm(JsonPathAttributeDialogMode mode)
		{
			_mode = mode;
			InitializeComponent();
			// Any mode other than Add gets the Edit title.
			Text = mode == JsonPathAttributeDialogMode.Add ? StringResources.AddEmbeddedContentProcessor : StringResources.EditEmbeddedContentProcessor;
		}

		public IList<string> SubContentFileTypeConfigurationIds { get; set; }

		/// <summary>The structure types a new rule can take.</summary>
		public List<string> StructureInfos { get; set; }

		public EmbeddedProcessorRule EmbeddedProcessor { get; set; }

		/// <summary>
		/// Fills the lists: the given structure type when editing, else the free ones; the
		/// processors with the rule's one selected.
		/// </summary>
		public void InitializeComboBoxes(string structureInfoType)
		{
			// In Edit mode, or when StructureInfos was never set, only the passed type is offered;
			// for example, Add with StructureInfos null lists just structureInfoType.
			var structureTypes = _mode == JsonPathAttributeDialogMode.Edit || StructureInfos == null
				? new List<string> { structureInfoType }
				: StructureInfos;
			_structureComboBox.Items.Clear();
			// Null or empty types are skipped, so Edit with a null type leaves the list empty, the
			// selection becomes -1, and OK then reports the rule as incomplete.
			foreach (var type in structureTypes.Where(t => !string.IsNullOrEmpty(t)))
			{
				_structureComboBox.Items.Add(new ComboboxItem<string>(type, DisplayName(type)));
			}
			_structureComboBox.SelectedIndex = _structureComboBox.Items.Count > 0 ? 0 : -1;
			// The structure can be changed only while adding a rule.
			_structureComboBox.Enabled = _mode == JsonPathAttributeDialogMode.Add;
			// The rule's current processor is preselected; a null EmbeddedProcessor passes null.
			_processorComboBox.Initialize(SubContentFileTypeConfigurationIds, EmbeddedProcessor?.EmbeddedProcessorId);
		}

		private static string DisplayName(string structureType)
		{
			// A type with no registered display name is shown as its raw key.
			return JsonFilterConstants.StandardContextTypeDisplayNames.Value.TryGetValue(structureType, out var name) ? name : structureType;
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			var structure = _structureComboBox.SelectedItem as ComboboxItem<string>;
			var processorId = _processorComboBox.SelectedFileTypeId;
			var complete = structure != null && !string.IsNullOrEmpty(processorId);
			// The empty string clears an error icon left by an earlier rejected click.
			_errorProvider.SetError(_structureComboBox, complete ? string.Empty : Resources.EmbeddedContentData_Incomplete);
			if (!complete)
			{
				return;
			}

			EmbeddedProcessor.StructureInfoType = structure.Value;
			EmbeddedProcessor.EmbeddedProcessorId = processorId;
			// Setting DialogResult closes the modal form; the incomplete path never sets it, so
			// the form stays open.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_errorProvider = new ErrorProvider { ContainerControl = this };
			_structureLabel = new Label();
			_structureComboBox = new ComboBox();
			_processorLabel = new Label();
			_processorComboBox = new EmbeddedProcessorIdComboBox();
			_okButton = new Button();
			_cancelButton = new Button();
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_structureLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_structureComboBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_processorLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_processorComboBox, 1, 1);
			_tableLayoutPanel.Dock = DockStyle.Top;
			_tableLayoutPanel.AutoSize = true;
			_tableLayoutPanel.Padding = new Padding(8);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_structureLabel.Anchor = AnchorStyles.Left;
			_structureLabel.AutoSize = true;
			_structureLabel.Name = "_structureLabel";
			_structureLabel.Text = Resources.EmbeddedContentData_StructureLabel;
			_structureComboBox.Dock = DockStyle.Fill;
			_structureComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_structureComboBox.Name = "_structureComboBox";
			_processorLabel.Anchor = AnchorStyles.Left;
			_processorLabel.AutoSize = true;
			_processorLabel.Name = "_processorLabel";
			_processorLabel.Text = Resources.EmbeddedContentData_ProcessorLabel;
			_processorComboBox.Dock = DockStyle.Fill;
			_processorComboBox.Name = "_processorComboBox";
			_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_okButton.Location = new System.Drawing.Point(234, 98);
			_okButton.Name = "_okButton";
			_okButton.Text = "OK";
			_okButton.Click += _okButton_Click;
			_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_cancelButton.DialogResult = DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(318, 98);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Text = "Cancel";
			AcceptButton = _okButton;
			CancelButton = _cancelButton;
			ClientSize = new System.Drawing.Size(404, 132);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
			Controls.Add(_tableLayoutPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddEditJsonEmbeddedContentDataForm";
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
