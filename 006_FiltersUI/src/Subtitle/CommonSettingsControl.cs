/*
 * Edits a CommonSettings object through two controls: a checkbox that turns line-break processing
 * on or off, and a numeric box for the line-wrapping length. Assigning Settings pushes the stored
 * values into the controls through UpdateUi. From then on, each control's change handler writes
 * straight back into that same object, so no separate save step exists. The wrapping-length
 * controls are enabled only while the checkbox is ticked.
 */
namespace Filters.UI.Subtitle
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
    using Garletor.FileTypeSupport.Framework.Core.Settings;

    /// <summary>
    /// A user control used for configuring the Subtitles <see cref="CommonSettings"/>.
    /// </summary>
    public class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        #region Settings

        /// <summary>
        /// Gets or sets the <see cref="CommonSettings"/> being configured.
        /// </summary>
        public CommonSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                // The value is stored before the refresh because UpdateUi reads _settings, so a
                // null value fails there at once.
                _settings = value;
                UpdateUi();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the CommonSettingsControl class.
        /// </summary>
        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public methods 

        /// <summary>
        /// Loads the settings into the user interface.
        /// </summary>
        public void UpdateUi()
        {
            // Setting Checked or Value fires the matching change handler when the value differs,
            // and that handler writes the same value back into _settings. Value must lie in
            // 1..1000, the range set in InitializeComponent, or NumericUpDown throws
            // ArgumentOutOfRangeException; a stored length of 0 would fail here.
            processLineBreaksCheckBox.Checked = _settings.ProcessLineBreaks;
            lineWrappingControlsPanel.Enabled = _settings.ProcessLineBreaks;
            lineLengthInput.Value = _settings.LineWrappingLength;
        }

        #endregion

        #region Handlers

        private void processLineBreaksCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessLineBreaks = processLineBreaksCheckBox.Checked;
            // Keeps the wrapping controls enabled only while line breaks are processed, the same
            // rule UpdateUi applies when loading.
            lineWrappingControlsPanel.Enabled = processLineBreaksCheckBox.Checked;
        }

        private void lineLengthInput_ValueChanged(object sender, EventArgs e)
        {
            // decimal.ToInt32 drops any fractional part toward zero, so 72.9 would be stored as
            // 72.
            _settings.LineWrappingLength = decimal.ToInt32(lineLengthInput.Value);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Value indicating whether managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
            this.commonSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.processLineBreaksCheckBox = new System.Windows.Forms.CheckBox();
            this.lineWrappingControlsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lineLengthInput = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.commonSettingsGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.lineWrappingControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineLengthInput)).BeginInit();
            this.SuspendLayout();
            // 
            // commonSettingsGroupBox
            // 
            this.commonSettingsGroupBox.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.commonSettingsGroupBox, "commonSettingsGroupBox");
            this.commonSettingsGroupBox.Name = "commonSettingsGroupBox";
            this.commonSettingsGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.processLineBreaksCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lineWrappingControlsPanel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // processLineBreaksCheckBox
            // 
            resources.ApplyResources(this.processLineBreaksCheckBox, "processLineBreaksCheckBox");
            this.processLineBreaksCheckBox.Name = "processLineBreaksCheckBox";
            this.processLineBreaksCheckBox.UseVisualStyleBackColor = true;
            this.processLineBreaksCheckBox.CheckedChanged += new System.EventHandler(this.processLineBreaksCheckBox_CheckedChanged);
            // 
            // lineWrappingControlsPanel
            // 
            this.lineWrappingControlsPanel.Controls.Add(this.label1);
            this.lineWrappingControlsPanel.Controls.Add(this.lineLengthInput);
            this.lineWrappingControlsPanel.Controls.Add(this.label2);
            resources.ApplyResources(this.lineWrappingControlsPanel, "lineWrappingControlsPanel");
            this.lineWrappingControlsPanel.Name = "lineWrappingControlsPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lineLengthInput
            // 
            resources.ApplyResources(this.lineLengthInput, "lineLengthInput");
            this.lineLengthInput.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.lineLengthInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lineLengthInput.Name = "lineLengthInput";
            this.lineLengthInput.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lineLengthInput.ValueChanged += new System.EventHandler(this.lineLengthInput_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // CommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.commonSettingsGroupBox);
            this.Name = "CommonSettingsControl";
            this.commonSettingsGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.lineWrappingControlsPanel.ResumeLayout(false);
            this.lineWrappingControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineLengthInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private CommonSettings _settings;
        private IContainer components;
        private GroupBox commonSettingsGroupBox;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox processLineBreaksCheckBox;
        private FlowLayoutPanel lineWrappingControlsPanel;
        private Label label1;
        private NumericUpDown lineLengthInput;
        private Label label2;
    }
}
