/*
 * Edits SubtitlesWriterSettings through two groups of radio buttons and a checkbox: one group sets
 * the WriteUtf8Bom string, the other sets LangSetting, and the checkbox sets UseUtf8Encoding. Each
 * radio button carries its settings string in Tag. Loading compares the setting against the tags,
 * and a change stores the tag of the button. Assigning Settings calls UpdateUi, and every later
 * CheckedChanged writes directly into the same settings object, so the object follows the UI
 * without an explicit save.
 */
namespace Filters.UI.Subtitle
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
    using Garletor.FileTypeSupport.Framework.Core.Settings;

    /// <summary>
    /// A user control used for configuring the Subtitles <see cref="SubtitlesWriterSettings"/>.
    /// </summary>
    public class WriterOptionsControl : UserControl, IFileTypeSettingsAware<SubtitlesWriterSettings>
    {
        #region Settings

        /// <summary>
        /// Null until Settings is assigned; UpdateUi and every handler dereference it.
        /// </summary>
        private SubtitlesWriterSettings _settings;

        private IContainer components;
        /// <summary>
        /// groupBox1 holds the BOM buttons, groupBox2 the language buttons and groupBox4 the UTF-8
        /// checkbox.
        /// </summary>
        private GroupBox groupBox1;
        private RadioButton radioButtonRemoveIfPresent;
        private RadioButton radioButtonAddIfMissing;
        private RadioButton radioButtonPreserve;
        private GroupBox groupBox2;
        private RadioButton radioButtonDoNotChange;
        private RadioButton radioButtonChangeAllToTarget;
        private RadioButton radioButtonChangeSourceToTarget;
        private GroupBox groupBox4;
        private CheckBox useUtf8EncodingCheckBox;

        /// <summary>
        /// Gets or sets the <see cref="SubtitlesWriterSettings"/> being configured.
        /// </summary>
        public SubtitlesWriterSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateUi();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the WriterOptionsControl class.
        /// </summary>
        public WriterOptionsControl()
        {
            InitializeComponent();

            //set the tag for each of the radio buttons so we can save their respective config values
            radioButtonPreserve.Tag = "Preserve";
            radioButtonAddIfMissing.Tag = "AddIfMissing";
            radioButtonRemoveIfPresent.Tag = "RemoveIfPresent";
            // InitializeComponent gives this button and the next two no Tag, so these assignments
            // are their only source; the BOM tags repeat values already set there. Each string
            // must equal the value held in the settings, or UpdateUi checks no button in that
            // group.
            radioButtonChangeSourceToTarget.Tag = "ChangeSourceToTarget";
            radioButtonChangeAllToTarget.Tag = "ChangeAllToTarget";
            radioButtonDoNotChange.Tag = "DoNotChange";
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Updates the UI from the current <see cref="SubtitlesWriterSettings"/>.
        /// </summary>
        public void UpdateUi()
        {
            // Each Checked assignment here fires that control's CheckedChanged handler when the
            // state changes, and the handler writes into _settings, so loading the UI also
            // rewrites the settings from what is shown.
            ShowBomSettingsValue();
            ShowLanguageSettingValue();
            useUtf8EncodingCheckBox.Checked = _settings.UseUtf8Encoding;

        }

        /// <summary>
        /// Sets the appropriate language options radio button
        /// </summary>
        private void ShowLanguageSettingValue()
        {
            // The three tags differ, so at most one test matches; if LangSetting matches none, the
            // group keeps whatever was checked before.
            if (_settings.LangSetting == (string)radioButtonChangeSourceToTarget.Tag)
                radioButtonChangeSourceToTarget.Checked = true;
            if (_settings.LangSetting == (string)radioButtonChangeAllToTarget.Tag)
                radioButtonChangeAllToTarget.Checked = true;
            if (_settings.LangSetting == (string)radioButtonDoNotChange.Tag)
                radioButtonDoNotChange.Checked = true;
        }

        /// <summary>
        /// Sets the appropriate BOM option radio button
        /// </summary>
        private void ShowBomSettingsValue()
        {
            // The same rule applies here: a WriteUtf8Bom value that matches no tag changes no
            // button.
            if (_settings.WriteUtf8Bom == (string)radioButtonPreserve.Tag)
                radioButtonPreserve.Checked = true;
            if (_settings.WriteUtf8Bom == (string)radioButtonAddIfMissing.Tag)
                radioButtonAddIfMissing.Checked = true;
            if (_settings.WriteUtf8Bom == (string)radioButtonRemoveIfPresent.Tag)
                radioButtonRemoveIfPresent.Checked = true;
        }

        /// <summary>
        /// Runs both when the button is checked and when it is unchecked, and stores the tag only
        /// when it is checked, as do the other two BOM handlers. The three language handlers below
        /// ignore Checked, so their stored value is the tag of whichever button's event runs last.
        /// </summary>
        private void radioButtonPreserve_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonPreserve.Checked)
            {
                _settings.WriteUtf8Bom = (string)radioButtonPreserve.Tag;
            }
        }

        private void radioButtonAddIfMissing_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAddIfMissing.Checked)
            {
                _settings.WriteUtf8Bom = (string)radioButtonAddIfMissing.Tag;
            }
        }

        private void radioButtonRemoveIfPresent_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonRemoveIfPresent.Checked)
            {
                _settings.WriteUtf8Bom = (string)radioButtonRemoveIfPresent.Tag;
            }
        }

        private void radioButtonChangeSourceToTarget_CheckedChanged(object sender, System.EventArgs e)
        {
            _settings.LangSetting = (string)radioButtonChangeSourceToTarget.Tag;
        }

        private void radioButtonChangeAllToTarget_CheckedChanged(object sender, System.EventArgs e)
        {
            _settings.LangSetting = (string)radioButtonChangeAllToTarget.Tag;
        }

        private void radioButtonDoNotChange_CheckedChanged(object sender, System.EventArgs e)
        {
            _settings.LangSetting = (string)radioButtonDoNotChange.Tag;
        }

        /// <summary>
        /// The designer code sets Checked to true before wiring this handler, so that initial state
        /// is not written; UpdateUi then replaces it with the stored value.
        /// </summary>
        private void useUtf8EncodingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.UseUtf8Encoding = useUtf8EncodingCheckBox.Checked;
        }

        /// <summary>
        /// Implements Dispose pattern
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only on the disposing path, not the finalizer path, then lets
            // the base class release the rest.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// The BOM and language buttons sit in separate group boxes, and WinForms makes radio
        /// buttons exclusive only within their parent container, so one button in each group can be
        /// checked at the same time.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WriterOptionsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonRemoveIfPresent = new System.Windows.Forms.RadioButton();
            this.radioButtonAddIfMissing = new System.Windows.Forms.RadioButton();
            this.radioButtonPreserve = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonDoNotChange = new System.Windows.Forms.RadioButton();
            this.radioButtonChangeAllToTarget = new System.Windows.Forms.RadioButton();
            this.radioButtonChangeSourceToTarget = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.useUtf8EncodingCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonRemoveIfPresent);
            this.groupBox1.Controls.Add(this.radioButtonAddIfMissing);
            this.groupBox1.Controls.Add(this.radioButtonPreserve);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonRemoveIfPresent
            // 
            resources.ApplyResources(this.radioButtonRemoveIfPresent, "radioButtonRemoveIfPresent");
            this.radioButtonRemoveIfPresent.Name = "radioButtonRemoveIfPresent";
            this.radioButtonRemoveIfPresent.TabStop = true;
            this.radioButtonRemoveIfPresent.Tag = "RemoveIfPresent";
            this.radioButtonRemoveIfPresent.UseVisualStyleBackColor = true;
            this.radioButtonRemoveIfPresent.CheckedChanged += new System.EventHandler(this.radioButtonRemoveIfPresent_CheckedChanged);
            // 
            // radioButtonAddIfMissing
            // 
            resources.ApplyResources(this.radioButtonAddIfMissing, "radioButtonAddIfMissing");
            this.radioButtonAddIfMissing.Name = "radioButtonAddIfMissing";
            this.radioButtonAddIfMissing.TabStop = true;
            this.radioButtonAddIfMissing.Tag = "AddIfMissing";
            this.radioButtonAddIfMissing.UseVisualStyleBackColor = true;
            this.radioButtonAddIfMissing.CheckedChanged += new System.EventHandler(this.radioButtonAddIfMissing_CheckedChanged);
            // 
            // radioButtonPreserve
            // 
            resources.ApplyResources(this.radioButtonPreserve, "radioButtonPreserve");
            this.radioButtonPreserve.Name = "radioButtonPreserve";
            this.radioButtonPreserve.TabStop = true;
            this.radioButtonPreserve.Tag = "Preserve";
            this.radioButtonPreserve.UseVisualStyleBackColor = true;
            this.radioButtonPreserve.CheckedChanged += new System.EventHandler(this.radioButtonPreserve_CheckedChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButtonDoNotChange);
            this.groupBox2.Controls.Add(this.radioButtonChangeAllToTarget);
            this.groupBox2.Controls.Add(this.radioButtonChangeSourceToTarget);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonDoNotChange
            // 
            resources.ApplyResources(this.radioButtonDoNotChange, "radioButtonDoNotChange");
            this.radioButtonDoNotChange.Name = "radioButtonDoNotChange";
            this.radioButtonDoNotChange.TabStop = true;
            this.radioButtonDoNotChange.UseVisualStyleBackColor = true;
            this.radioButtonDoNotChange.CheckedChanged += new System.EventHandler(this.radioButtonDoNotChange_CheckedChanged);
            // 
            // radioButtonChangeAllToTarget
            // 
            resources.ApplyResources(this.radioButtonChangeAllToTarget, "radioButtonChangeAllToTarget");
            this.radioButtonChangeAllToTarget.Name = "radioButtonChangeAllToTarget";
            this.radioButtonChangeAllToTarget.TabStop = true;
            this.radioButtonChangeAllToTarget.UseVisualStyleBackColor = true;
            this.radioButtonChangeAllToTarget.CheckedChanged += new System.EventHandler(this.radioButtonChangeAllToTarget_CheckedChanged);
            // 
            // radioButtonChangeSourceToTarget
            // 
            resources.ApplyResources(this.radioButtonChangeSourceToTarget, "radioButtonChangeSourceToTarget");
            this.radioButtonChangeSourceToTarget.Name = "radioButtonChangeSourceToTarget";
            this.radioButtonChangeSourceToTarget.TabStop = true;
            this.radioButtonChangeSourceToTarget.UseVisualStyleBackColor = true;
            this.radioButtonChangeSourceToTarget.CheckedChanged += new System.EventHandler(this.radioButtonChangeSourceToTarget_CheckedChanged);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.useUtf8EncodingCheckBox);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // useUtf8EncodingCheckBox
            // 
            resources.ApplyResources(this.useUtf8EncodingCheckBox, "useUtf8EncodingCheckBox");
            this.useUtf8EncodingCheckBox.Checked = true;
            this.useUtf8EncodingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useUtf8EncodingCheckBox.Name = "useUtf8EncodingCheckBox";
            this.useUtf8EncodingCheckBox.UseVisualStyleBackColor = true;
            this.useUtf8EncodingCheckBox.CheckedChanged += new System.EventHandler(this.useUtf8EncodingCheckBox_CheckedChanged);
            // 
            // WriterOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "WriterOptionsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
