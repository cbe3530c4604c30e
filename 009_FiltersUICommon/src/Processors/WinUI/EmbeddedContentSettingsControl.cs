/*
 * Binds an EmbeddedContentRegexSettings object to a check box, a list of structure names and a
 * match rules control. Setting Settings refills every control from the object through
 * UpdateControl. The check box and the add and remove buttons write straight into that same
 * object, and each list change refills the list view. Settings must be set before any handler
 * runs, because the handlers read _settings. Unchecking the box disables the list, the add button
 * and the match rules, but leaves their values in the settings.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Common.Shared.Behaviors;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Common.Processors.WinUI
{
	/// <summary>
	/// Edits the regex embedded content settings: whether the processor runs, the document
	/// structures whose text it processes and its match rules. Changes go into the settings at
	/// once.
	/// </summary>
	public class EmbeddedContentSettingsControl : UserControl, IFileTypeSettingsAware<EmbeddedContentRegexSettings>
	{
		private EmbeddedContentRegexSettings _settings;
		private CheckBox _enabledCheckBox;
		private GroupBox _structureGroupBox;
		private ListView _structureInfoListView;
		private FlowLayoutPanel _structureButtonsPanel;
		private Button _addStructureInfoButton;
		private Button _removeStructureInfoButton;
		private GroupBox _rulesGroupBox;
		private MatchRulesControl _matchRulesControl;

		public EmbeddedContentSettingsControl()
		{
			InitializeComponent();
			SelectionDependentButtons.Attach(_structureInfoListView, _removeStructureInfoButton);
		}

		public EmbeddedContentRegexSettings Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				UpdateControl();
			}
		}

		/// <summary>
		/// False hides the document structure list (the simplified page).
		/// </summary>
		public bool StructureInfoVisible
		{
			get { return _structureGroupBox.Visible; }
			set { _structureGroupBox.Visible = value; }
		}

		public void UpdateControl()
		{
			// Setting Checked raises CheckedChanged when the value differs, which writes the same
			// value back to the settings and updates the enabled state.
			_enabledCheckBox.Checked = _settings.Enabled;
			// The list view is rebuilt from the settings each time, so after each add or remove it
			// matches StructureInfos.
			_structureInfoListView.Items.Clear();
			foreach (var structureInfo in _settings.StructureInfos)
			{
				_structureInfoListView.Items.Add(structureInfo);
			}
			_matchRulesControl.MatchRules = _settings.MatchRules;
			// Called last so the enabled state follows the check box value set above.
			UpdateEnabledState();
		}

		private void UpdateEnabledState()
		{
			_structureInfoListView.Enabled = _addStructureInfoButton.Enabled = _matchRulesControl.Enabled = _enabledCheckBox.Checked;
		}

		private void _enabledCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			_settings.Enabled = _enabledCheckBox.Checked;
			UpdateEnabledState();
		}

		private void _addStructureInfoButton_Click(object sender, EventArgs e)
		{
			using (var form = new DocumentStructureForm())
			{
				// A structure that is already listed is not added twice.
				if (form.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(form.SelectedStructureInfo) && !_settings.StructureInfos.Contains(form.SelectedStructureInfo))
				{
					_settings.StructureInfos.Add(form.SelectedStructureInfo);
					UpdateControl();
				}
			}
		}

		private void _removeStructureInfoButton_Click(object sender, EventArgs e)
		{
			// Removing from the settings while going through the list view's selection works
			// because the list view is refilled only after the loop.
			foreach (ListViewItem item in _structureInfoListView.SelectedItems)
			{
				_settings.StructureInfos.Remove(item.Text);
			}
			UpdateControl();
		}

		private void InitializeComponent()
		{
			_enabledCheckBox = new CheckBox();
			_structureGroupBox = new GroupBox();
			_structureInfoListView = new ListView();
			_structureButtonsPanel = new FlowLayoutPanel();
			_addStructureInfoButton = new Button();
			_removeStructureInfoButton = new Button();
			_rulesGroupBox = new GroupBox();
			_matchRulesControl = new MatchRulesControl();
			_structureGroupBox.SuspendLayout();
			_rulesGroupBox.SuspendLayout();
			SuspendLayout();
			// _enabledCheckBox
			_enabledCheckBox.AutoSize = true;
			_enabledCheckBox.Dock = DockStyle.Top;
			_enabledCheckBox.Name = "_enabledCheckBox";
			_enabledCheckBox.Padding = new Padding(4);
			_enabledCheckBox.Text = StringResources.EmbeddedContent_Enable;
			_enabledCheckBox.CheckedChanged += _enabledCheckBox_CheckedChanged;
			// _structureGroupBox
			_structureGroupBox.Controls.Add(_structureInfoListView);
			_structureGroupBox.Controls.Add(_structureButtonsPanel);
			_structureGroupBox.Dock = DockStyle.Top;
			_structureGroupBox.Height = 150;
			_structureGroupBox.Name = "_structureGroupBox";
			_structureGroupBox.Text = StringResources.EmbeddedContent_StructureInfos;
			_structureInfoListView.Columns.Add(StringResources.EmbeddedContent_StructureInfos, 300);
			_structureInfoListView.Dock = DockStyle.Fill;
			_structureInfoListView.FullRowSelect = true;
			_structureInfoListView.HideSelection = false;
			_structureInfoListView.Name = "_structureInfoListView";
			_structureInfoListView.View = View.Details;
			_structureButtonsPanel.AutoSize = true;
			_structureButtonsPanel.Controls.AddRange(new Control[] { _addStructureInfoButton, _removeStructureInfoButton });
			_structureButtonsPanel.Dock = DockStyle.Right;
			_structureButtonsPanel.FlowDirection = FlowDirection.TopDown;
			_structureButtonsPanel.Name = "_structureButtonsPanel";
			_addStructureInfoButton.Name = "_addStructureInfoButton";
			_addStructureInfoButton.Text = StringResources.MatchRules_Add;
			_addStructureInfoButton.Click += _addStructureInfoButton_Click;
			_removeStructureInfoButton.Name = "_removeStructureInfoButton";
			_removeStructureInfoButton.Text = StringResources.MatchRules_Remove;
			_removeStructureInfoButton.Click += _removeStructureInfoButton_Click;
			// _rulesGroupBox
			_rulesGroupBox.Controls.Add(_matchRulesControl);
			_rulesGroupBox.Dock = DockStyle.Fill;
			_rulesGroupBox.Name = "_rulesGroupBox";
			_rulesGroupBox.Text = StringResources.EmbeddedContent_MatchRules;
			_matchRulesControl.Dock = DockStyle.Fill;
			_matchRulesControl.Name = "_matchRulesControl";
			// EmbeddedContentSettingsControl (docked controls are laid out from the last added)
			Controls.Add(_rulesGroupBox);
			Controls.Add(_structureGroupBox);
			Controls.Add(_enabledCheckBox);
			Name = "EmbeddedContentSettingsControl";
			Size = new System.Drawing.Size(520, 400);
			_structureGroupBox.ResumeLayout(false);
			_structureGroupBox.PerformLayout();
			_rulesGroupBox.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
