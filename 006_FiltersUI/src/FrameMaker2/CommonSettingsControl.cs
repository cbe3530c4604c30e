/*
 * Binds a shared CommonSettings object to a panel of check boxes and two drop-down lists, in both
 * directions. Assigning Settings copies every value into the controls through UpdateUi. Each
 * CheckedChanged or SelectedIndexChanged handler, wired in InitializeComponent, writes its
 * control's value straight back into that same Settings object, so edits take effect immediately
 * with no separate save step. Two check boxes also enable or disable the drop-down list beside
 * them. Settings must be assigned before the user touches any control, because every handler
 * dereferences it.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.FrameMaker2
{
	public class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
	{
		/// <summary>
		/// Backing store for Settings; it stays null until the property is assigned, and the
		/// handlers edit this instance in place.
		/// </summary>
		CommonSettings _settings;

		public CommonSettings Settings
		{
			get { return _settings; }
			// The controls are refreshed at once, so assigning null fails inside UpdateUi when it
			// reads the first property.
			set
			{
				_settings = value;
				UpdateUi();
			}
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private CheckBox processWithoutCompatibilityCheck;
		private CheckBox skipAdvancedFontFormattingCheckBox;
		private CheckBox removeDiscretionaryHyphensCheckBox;
		private CheckBox segmentTextAtForcedLineBreakCheckBox;
		private CheckBox displaySpecialCharactersAsTextCheckBox;
		private CheckBox excludeIndexMarkersCheck;
		private CheckBox processVariablesCheckBox;
		private CheckBox processMasterPagesCheck;
		private ComboBox processVariablesComboBox;
		private CheckBox segmentForEntryLevelCheck;
		private CheckBox processFileInfoCheckBox;
		private CheckBox processAutoNumCheckBox;
		private CheckBox processElementDefCheckbox;
		private CheckBox processElementAttributeValuesCheckBox;
		private CheckBox processHiddenConditionalCheckBox;
		private TableLayoutPanel tableLayoutPanel1;
		private CheckBox processRefFormatCheckBox;
		private CheckBox processExtCrossRefCheckBox;
		private CheckBox processTextInsetsCheckBox;
		private CheckBox applyTrackChangesCheckBox;
		private ComboBox processReferencePagesComboBox;
		private CheckBox processReferencePagesCheckBox;

		public CommonSettingsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Pushes each setting into its control. Changing Checked or SelectedIndex raises the
		/// matching handler, which writes the same value back to Settings. For the two paired check
		/// boxes, that handler also updates the drop-down's Enabled state. When a value already
		/// matches, no event fires and Enabled keeps its current state.
		/// </summary>
		public void UpdateUi()
		{
			processWithoutCompatibilityCheck.Checked = Settings.ProcessWithoutCompatibilityCheck;
			skipAdvancedFontFormattingCheckBox.Checked = Settings.SkipAdvancedFontFormatting;
			displaySpecialCharactersAsTextCheckBox.Checked = Settings.DisplaySpecialCharactersAsText;
			segmentTextAtForcedLineBreakCheckBox.Checked = Settings.SegmentTextAtForcedLineBreak;
			removeDiscretionaryHyphensCheckBox.Checked = Settings.RemoveDiscretionaryHyphens;
			excludeIndexMarkersCheck.Checked = Settings.ExcludeIndexMarkers;
			processVariablesCheckBox.Checked = Settings.ProcessVariables;
			// The enum's integer value is used directly as the list position, so
			// VariableProcessType must stay within the two items added in InitializeComponent: 0
			// selects the first, 1 the second, and a larger value makes the SelectedIndex setter
			// throw.
			processVariablesComboBox.SelectedIndex = (int)Settings.VariableProcessType;
			processMasterPagesCheck.Checked = Settings.ProcessMasterPages;
			segmentForEntryLevelCheck.Checked = Settings.CreateSegmentForIndexEntryLevels;
			processFileInfoCheckBox.Checked = Settings.ProcessFileInfo;
			processAutoNumCheckBox.Checked = Settings.ProcessAutoNumberDefinitions;
			processElementDefCheckbox.Checked = Settings.ProcessElementDefinitions;
			processElementAttributeValuesCheckBox.Checked = Settings.ProcessElementAttributeValues;
			processHiddenConditionalCheckBox.Checked = Settings.ProcessHiddenConditionalText;
			processTextInsetsCheckBox.Checked = Settings.ProcessTextInsetContent;
			processExtCrossRefCheckBox.Checked = Settings.ProcessExternalReferences;
			processRefFormatCheckBox.Checked = Settings.ProcessCrossRefFormat;
			applyTrackChangesCheckBox.Checked = Settings.ApplyTrackChanges;
			processReferencePagesCheckBox.Checked = Settings.ProcessReferencePages;
			// Same index mapping with three items, so ReferencePageType values 0 to 2 are valid;
			// for example, value 2 selects the third entry.
			processReferencePagesComboBox.SelectedIndex = (int)Settings.ReferencePageType;
		}

		private void skipAdvancedFontFormattingCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Each handler of this kind writes one control value into Settings; none validates it
			// or touches any other setting.
			Settings.SkipAdvancedFontFormatting = skipAdvancedFontFormattingCheckBox.Checked;
		}

		private void displaySpecialCharactersAsTextCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.DisplaySpecialCharactersAsText = displaySpecialCharactersAsTextCheckBox.Checked;
		}

		private void segmentTextAtForcedLineBreakCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.SegmentTextAtForcedLineBreak = segmentTextAtForcedLineBreakCheckBox.Checked;
		}

		private void removeDiscretionaryHyphensCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.RemoveDiscretionaryHyphens = removeDiscretionaryHyphensCheckBox.Checked;
		}

		private void excludeIndexMarkersCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ExcludeIndexMarkers = excludeIndexMarkersCheck.Checked;
		}

		private void processVariablesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessVariables = processVariablesCheckBox.Checked;
			// The drop-down's Enabled state follows this box; the stored VariableProcessType is
			// kept even while the list is disabled.
			processVariablesComboBox.Enabled = processVariablesCheckBox.Checked;
		}

		private void processVariablesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reverse of the mapping in UpdateUi: the list order must match the enum's numeric
			// order, or the wrong type is stored.
			Settings.VariableProcessType = (VariableProcessType)processVariablesComboBox.SelectedIndex;
		}

		private void processMasterPages_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessMasterPages = processMasterPagesCheck.Checked;
		}

		private void segmentForEntryLevelCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.CreateSegmentForIndexEntryLevels = segmentForEntryLevelCheck.Checked;
		}

		private void processFileInfoCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessFileInfo = processFileInfoCheckBox.Checked;
		}

		private void processAutoNumCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessAutoNumberDefinitions = processAutoNumCheckBox.Checked;
		}

		private void processElementDefCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessElementDefinitions = processElementDefCheckbox.Checked;
		}

		private void processElementAttributeValuesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessElementAttributeValues = processElementAttributeValuesCheckBox.Checked;
		}

		private void processHiddenConditionalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessHiddenConditionalText = processHiddenConditionalCheckBox.Checked;
		}

		private void processTextInsetsText_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessTextInsetContent = processTextInsetsCheckBox.Checked;
		}

		private void processExtCrossRefCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessExternalReferences = processExtCrossRefCheckBox.Checked;
		}

		private void processRefFormatCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessCrossRefFormat = processRefFormatCheckBox.Checked;
		}

		private void applyTrackChangesCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ApplyTrackChanges = applyTrackChangesCheckBox.Checked;
		}

		private void processWithoutCompatibilityCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessWithoutCompatibilityCheck = processWithoutCompatibilityCheck.Checked;
		}

		private void processReferencePagesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessReferencePages = processReferencePagesCheckBox.Checked;
			// As with variables, the page-type list is usable only while reference pages are
			// processed, and its stored value is left unchanged.
			processReferencePagesComboBox.Enabled = processReferencePagesCheckBox.Checked;
		}

	    private void processReferencePagesComboBox_SelectedIndexChanged(object sender, EventArgs e)
	    {
            // Same position-to-enum cast as for variables; reordering the three list items changes
            // which ReferencePageType is saved.
            Settings.ReferencePageType = (ReferencePageType)processReferencePagesComboBox.SelectedIndex;
	    }

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components may be null, hence the check; it is released only on an explicit Dispose
			// call, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.processRefFormatCheckBox = new System.Windows.Forms.CheckBox();
			this.processExtCrossRefCheckBox = new System.Windows.Forms.CheckBox();
			this.processWithoutCompatibilityCheck = new System.Windows.Forms.CheckBox();
			this.processElementDefCheckbox = new System.Windows.Forms.CheckBox();
			this.processAutoNumCheckBox = new System.Windows.Forms.CheckBox();
			this.processElementAttributeValuesCheckBox = new System.Windows.Forms.CheckBox();
			this.processHiddenConditionalCheckBox = new System.Windows.Forms.CheckBox();
			this.displaySpecialCharactersAsTextCheckBox = new System.Windows.Forms.CheckBox();
			this.processMasterPagesCheck = new System.Windows.Forms.CheckBox();
			this.processFileInfoCheckBox = new System.Windows.Forms.CheckBox();
			this.removeDiscretionaryHyphensCheckBox = new System.Windows.Forms.CheckBox();
			this.segmentForEntryLevelCheck = new System.Windows.Forms.CheckBox();
			this.excludeIndexMarkersCheck = new System.Windows.Forms.CheckBox();
			this.skipAdvancedFontFormattingCheckBox = new System.Windows.Forms.CheckBox();
			this.processTextInsetsCheckBox = new System.Windows.Forms.CheckBox();
			this.segmentTextAtForcedLineBreakCheckBox = new System.Windows.Forms.CheckBox();
			this.applyTrackChangesCheckBox = new System.Windows.Forms.CheckBox();
			this.processVariablesComboBox = new System.Windows.Forms.ComboBox();
			this.processReferencePagesComboBox = new System.Windows.Forms.ComboBox();
			this.processVariablesCheckBox = new System.Windows.Forms.CheckBox();
			this.processReferencePagesCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.processRefFormatCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.processExtCrossRefCheckBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.processWithoutCompatibilityCheck, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.processElementDefCheckbox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.processAutoNumCheckBox, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.processElementAttributeValuesCheckBox, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.processHiddenConditionalCheckBox, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.displaySpecialCharactersAsTextCheckBox, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.processMasterPagesCheck, 0, 13);
			this.tableLayoutPanel1.Controls.Add(this.processFileInfoCheckBox, 0, 14);
			this.tableLayoutPanel1.Controls.Add(this.removeDiscretionaryHyphensCheckBox, 0, 15);
			this.tableLayoutPanel1.Controls.Add(this.segmentForEntryLevelCheck, 0, 16);
			this.tableLayoutPanel1.Controls.Add(this.excludeIndexMarkersCheck, 0, 17);
			this.tableLayoutPanel1.Controls.Add(this.skipAdvancedFontFormattingCheckBox, 0, 18);
			this.tableLayoutPanel1.Controls.Add(this.processTextInsetsCheckBox, 0, 19);
			this.tableLayoutPanel1.Controls.Add(this.segmentTextAtForcedLineBreakCheckBox, 0, 20);
			this.tableLayoutPanel1.Controls.Add(this.applyTrackChangesCheckBox, 0, 21);
			this.tableLayoutPanel1.Controls.Add(this.processVariablesComboBox, 1, 22);
			this.tableLayoutPanel1.Controls.Add(this.processReferencePagesComboBox, 1, 23);
			this.tableLayoutPanel1.Controls.Add(this.processVariablesCheckBox, 0, 22);
			this.tableLayoutPanel1.Controls.Add(this.processReferencePagesCheckBox, 0, 23);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// processRefFormatCheckBox
			// 
			resources.ApplyResources(this.processRefFormatCheckBox, "processRefFormatCheckBox");
			this.processRefFormatCheckBox.Name = "processRefFormatCheckBox";
			this.processRefFormatCheckBox.UseVisualStyleBackColor = true;
			this.processRefFormatCheckBox.CheckedChanged += new System.EventHandler(this.processRefFormatCheckBox_CheckedChanged);
			// 
			// processExtCrossRefCheckBox
			// 
			resources.ApplyResources(this.processExtCrossRefCheckBox, "processExtCrossRefCheckBox");
			this.processExtCrossRefCheckBox.Name = "processExtCrossRefCheckBox";
			this.processExtCrossRefCheckBox.UseVisualStyleBackColor = true;
			this.processExtCrossRefCheckBox.CheckedChanged += new System.EventHandler(this.processExtCrossRefCheckBox_CheckedChanged);
			// 
			// processWithoutCompatibilityCheck
			// 
			resources.ApplyResources(this.processWithoutCompatibilityCheck, "processWithoutCompatibilityCheck");
			this.processWithoutCompatibilityCheck.Name = "processWithoutCompatibilityCheck";
			this.processWithoutCompatibilityCheck.UseVisualStyleBackColor = true;
			this.processWithoutCompatibilityCheck.CheckedChanged += new System.EventHandler(this.processWithoutCompatibilityCheck_CheckedChanged);
			// 
			// processElementDefCheckbox
			// 
			resources.ApplyResources(this.processElementDefCheckbox, "processElementDefCheckbox");
			this.processElementDefCheckbox.Name = "processElementDefCheckbox";
			this.processElementDefCheckbox.UseVisualStyleBackColor = true;
			this.processElementDefCheckbox.CheckedChanged += new System.EventHandler(this.processElementDefCheckbox_CheckedChanged);
			// 
			// processAutoNumCheckBox
			// 
			resources.ApplyResources(this.processAutoNumCheckBox, "processAutoNumCheckBox");
			this.processAutoNumCheckBox.Name = "processAutoNumCheckBox";
			this.processAutoNumCheckBox.UseVisualStyleBackColor = true;
			this.processAutoNumCheckBox.CheckedChanged += new System.EventHandler(this.processAutoNumCheckBox_CheckedChanged);
			// 
			// processElementAttributeValuesCheckBox
			// 
			resources.ApplyResources(this.processElementAttributeValuesCheckBox, "processElementAttributeValuesCheckBox");
			this.processElementAttributeValuesCheckBox.Name = "processElementAttributeValuesCheckBox";
			this.processElementAttributeValuesCheckBox.UseVisualStyleBackColor = true;
			this.processElementAttributeValuesCheckBox.CheckedChanged += new System.EventHandler(this.processElementAttributeValuesCheckBox_CheckedChanged);
			// 
			// processHiddenConditionalCheckBox
			// 
			resources.ApplyResources(this.processHiddenConditionalCheckBox, "processHiddenConditionalCheckBox");
			this.processHiddenConditionalCheckBox.Name = "processHiddenConditionalCheckBox";
			this.processHiddenConditionalCheckBox.UseVisualStyleBackColor = true;
			this.processHiddenConditionalCheckBox.CheckedChanged += new System.EventHandler(this.processHiddenConditionalCheckBox_CheckedChanged);
			// 
			// displaySpecialCharactersAsTextCheckBox
			// 
			resources.ApplyResources(this.displaySpecialCharactersAsTextCheckBox, "displaySpecialCharactersAsTextCheckBox");
			this.displaySpecialCharactersAsTextCheckBox.Name = "displaySpecialCharactersAsTextCheckBox";
			this.displaySpecialCharactersAsTextCheckBox.UseVisualStyleBackColor = true;
			this.displaySpecialCharactersAsTextCheckBox.CheckedChanged += new System.EventHandler(this.displaySpecialCharactersAsTextCheckBox_CheckedChanged);
			// 
			// processMasterPagesCheck
			// 
			resources.ApplyResources(this.processMasterPagesCheck, "processMasterPagesCheck");
			this.processMasterPagesCheck.Name = "processMasterPagesCheck";
			this.processMasterPagesCheck.UseVisualStyleBackColor = true;
			this.processMasterPagesCheck.CheckedChanged += new System.EventHandler(this.processMasterPages_CheckedChanged);
			// 
			// processFileInfoCheckBox
			// 
			resources.ApplyResources(this.processFileInfoCheckBox, "processFileInfoCheckBox");
			this.processFileInfoCheckBox.Name = "processFileInfoCheckBox";
			this.processFileInfoCheckBox.UseVisualStyleBackColor = true;
			this.processFileInfoCheckBox.CheckedChanged += new System.EventHandler(this.processFileInfoCheckBox_CheckedChanged);
			// 
			// removeDiscretionaryHyphensCheckBox
			// 
			resources.ApplyResources(this.removeDiscretionaryHyphensCheckBox, "removeDiscretionaryHyphensCheckBox");
			this.removeDiscretionaryHyphensCheckBox.Name = "removeDiscretionaryHyphensCheckBox";
			this.removeDiscretionaryHyphensCheckBox.UseVisualStyleBackColor = true;
			this.removeDiscretionaryHyphensCheckBox.CheckedChanged += new System.EventHandler(this.removeDiscretionaryHyphensCheckBox_CheckedChanged);
			// 
			// segmentForEntryLevelCheck
			// 
			resources.ApplyResources(this.segmentForEntryLevelCheck, "segmentForEntryLevelCheck");
			this.segmentForEntryLevelCheck.Name = "segmentForEntryLevelCheck";
			this.segmentForEntryLevelCheck.UseVisualStyleBackColor = true;
			this.segmentForEntryLevelCheck.CheckedChanged += new System.EventHandler(this.segmentForEntryLevelCheck_CheckedChanged);
			// 
			// excludeIndexMarkersCheck
			// 
			resources.ApplyResources(this.excludeIndexMarkersCheck, "excludeIndexMarkersCheck");
			this.excludeIndexMarkersCheck.Name = "excludeIndexMarkersCheck";
			this.excludeIndexMarkersCheck.UseVisualStyleBackColor = true;
			this.excludeIndexMarkersCheck.CheckedChanged += new System.EventHandler(this.excludeIndexMarkersCheck_CheckedChanged);
			// 
			// skipAdvancedFontFormattingCheckBox
			// 
			resources.ApplyResources(this.skipAdvancedFontFormattingCheckBox, "skipAdvancedFontFormattingCheckBox");
			this.skipAdvancedFontFormattingCheckBox.Name = "skipAdvancedFontFormattingCheckBox";
			this.skipAdvancedFontFormattingCheckBox.UseVisualStyleBackColor = true;
			this.skipAdvancedFontFormattingCheckBox.CheckedChanged += new System.EventHandler(this.skipAdvancedFontFormattingCheckBox_CheckedChanged);
			// 
			// processTextInsetsCheckBox
			// 
			resources.ApplyResources(this.processTextInsetsCheckBox, "processTextInsetsCheckBox");
			this.processTextInsetsCheckBox.Name = "processTextInsetsCheckBox";
			this.processTextInsetsCheckBox.UseVisualStyleBackColor = true;
			this.processTextInsetsCheckBox.CheckedChanged += new System.EventHandler(this.processTextInsetsText_CheckedChanged);
			// 
			// segmentTextAtForcedLineBreakCheckBox
			// 
			resources.ApplyResources(this.segmentTextAtForcedLineBreakCheckBox, "segmentTextAtForcedLineBreakCheckBox");
			this.segmentTextAtForcedLineBreakCheckBox.Name = "segmentTextAtForcedLineBreakCheckBox";
			this.segmentTextAtForcedLineBreakCheckBox.UseVisualStyleBackColor = true;
			this.segmentTextAtForcedLineBreakCheckBox.CheckedChanged += new System.EventHandler(this.segmentTextAtForcedLineBreakCheckBox_CheckedChanged);
			// 
			// applyTrackChangesCheckBox
			// 
			resources.ApplyResources(this.applyTrackChangesCheckBox, "applyTrackChangesCheckBox");
			this.applyTrackChangesCheckBox.Name = "applyTrackChangesCheckBox";
			this.applyTrackChangesCheckBox.UseVisualStyleBackColor = true;
			this.applyTrackChangesCheckBox.CheckedChanged += new System.EventHandler(this.applyTrackChangesCheck_CheckedChanged);
			// 
			// processVariablesComboBox
			// 
			resources.ApplyResources(this.processVariablesComboBox, "processVariablesComboBox");
			this.processVariablesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.processVariablesComboBox.FormattingEnabled = true;
			this.processVariablesComboBox.Items.AddRange(new object[] {
            resources.GetString("processVariablesComboBox.Items"),
            resources.GetString("processVariablesComboBox.Items1")});
			this.processVariablesComboBox.Name = "processVariablesComboBox";
			this.processVariablesComboBox.SelectedIndexChanged += new System.EventHandler(this.processVariablesComboBox_SelectedIndexChanged);
			// 
			// processReferencePagesComboBox
			// 
			resources.ApplyResources(this.processReferencePagesComboBox, "processReferencePagesComboBox");
			this.processReferencePagesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.processReferencePagesComboBox.FormattingEnabled = true;
			this.processReferencePagesComboBox.Items.AddRange(new object[] {
            resources.GetString("processReferencePagesComboBox.Items"),
            resources.GetString("processReferencePagesComboBox.Items1"),
            resources.GetString("processReferencePagesComboBox.Items2")});
			this.processReferencePagesComboBox.Name = "processReferencePagesComboBox";
			this.processReferencePagesComboBox.SelectedIndexChanged += new System.EventHandler(this.processReferencePagesComboBox_SelectedIndexChanged);
			// 
			// processVariablesCheckBox
			// 
			resources.ApplyResources(this.processVariablesCheckBox, "processVariablesCheckBox");
			this.processVariablesCheckBox.Name = "processVariablesCheckBox";
			this.processVariablesCheckBox.UseVisualStyleBackColor = true;
			this.processVariablesCheckBox.CheckedChanged += new System.EventHandler(this.processVariablesCheckBox_CheckedChanged);
			// 
			// processReferencePagesCheckBox
			// 
			resources.ApplyResources(this.processReferencePagesCheckBox, "processReferencePagesCheckBox");
			this.processReferencePagesCheckBox.Name = "processReferencePagesCheckBox";
			this.processReferencePagesCheckBox.UseVisualStyleBackColor = true;
			this.processReferencePagesCheckBox.CheckedChanged += new System.EventHandler(this.processReferencePagesCheckBox_CheckedChanged);
			// 
			// CommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "CommonSettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
