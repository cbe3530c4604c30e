/*
 * Shows a whitespace mode, stored as one of three strings in
 * SubtitlesWhitespaceSettings.WhitespaceSetting, as three radio buttons. It wires no change
 * handlers. UpdateUi copies the string onto the buttons when Settings is assigned. The choice is
 * written back only when UpdateSettings runs, which WhitespaceNormalizationPage.Save calls before
 * saving.
 */
namespace Filters.UI.Subtitle
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
    using Garletor.FileTypeSupport.Framework;
    using Garletor.FileTypeSupport.Framework.Core.Settings;

    /// <summary>
    /// A user control used for configuring the Subtitles Whitespace <see cref="SubtitlesWhitespaceSettings"/>.
    /// </summary>
    public class WhitespaceNormalizationOptionsControl : UserControl, IFileTypeSettingsAware<SubtitlesWhitespaceSettings>
    {
        #region Variables

        private SubtitlesWhitespaceSettings _settings;
        private IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the WhitespaceNormalizationOptionsControl class.
        /// </summary>
        public WhitespaceNormalizationOptionsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the <see cref="SubtitlesWhitespaceSettings"/> being configured.
        /// </summary>
        public SubtitlesWhitespaceSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateUi();
            }
        }

        /// <summary>
        /// WhitespaceNormalizationPage.GetControl assigns this on its first call, from the page's
        /// FileTypeConfigurationId; this control does not read it.
        /// </summary>
        public FileTypeDefinitionId FileTypeDefinitionId
        {
            get;
            set;
        }

        /// <summary>
        /// Loads the settings into the user interface.
        /// </summary>
        public void UpdateUi()
        {
            // Settings must already be assigned; a string other than the three known values leaves
            // every button as it was.
            var settingsValue = Settings.WhitespaceSetting;

            // The comparison is exact and case-sensitive, so "alwaysnormalize" matches nothing.
            if (settingsValue == "AlwaysNormalize")
            {
                _alwaysNormalize.Checked = true;
                _alwaysPreserve.Checked = false;
                _normalizeUnlessXmlSpacePreserve.Checked = false;
            }
            else if (settingsValue == "AlwaysPreserve")
            {
                _alwaysNormalize.Checked = false;
                _alwaysPreserve.Checked = true;
                _normalizeUnlessXmlSpacePreserve.Checked = false;
            }
            else if (settingsValue == "NormalizeWithXmlSpaceOverride")
            {
                _alwaysNormalize.Checked = false;
                _alwaysPreserve.Checked = false;
                _normalizeUnlessXmlSpacePreserve.Checked = true;
            }
        }

        public void UpdateSettings()
        {
            // Checks the buttons in a fixed order and stores the first checked one; if none is
            // checked, WhitespaceSetting keeps its previous value.
            if (_alwaysNormalize.Checked)
            {
                Settings.WhitespaceSetting = "AlwaysNormalize";
            }
            else if (_alwaysPreserve.Checked)
            {
                Settings.WhitespaceSetting = "AlwaysPreserve";
            }
            else if (_normalizeUnlessXmlSpacePreserve.Checked)
            {
                Settings.WhitespaceSetting = "NormalizeWithXmlSpaceOverride";
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Cleans up resources.
        /// </summary>
        /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; <C>false</C> to release only unmanaged resources.</param>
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

        /// <summary>
        /// The three radio buttons share tableLayoutPanel1, so WinForms unchecks the others when
        /// the user picks one. From top to bottom they read Always preserve, Normalize unless
        /// xml:space, Always normalize, while their TabIndex order differs from that.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._normalizeUnlessXmlSpacePreserve = new System.Windows.Forms.RadioButton();
            this._alwaysPreserve = new System.Windows.Forms.RadioButton();
            this._alwaysNormalize = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(459, 112);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Whitespace processing in the Time Text Markup files";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._normalizeUnlessXmlSpacePreserve, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._alwaysPreserve, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._alwaysNormalize, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 26);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(459, 79);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _normalizeUnlessXmlSpacePreserve
            // 
            this._normalizeUnlessXmlSpacePreserve.AutoSize = true;
            this._normalizeUnlessXmlSpacePreserve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._normalizeUnlessXmlSpacePreserve.Location = new System.Drawing.Point(7, 26);
            this._normalizeUnlessXmlSpacePreserve.Margin = new System.Windows.Forms.Padding(7, 0, 4, 1);
            this._normalizeUnlessXmlSpacePreserve.Name = "_normalizeUnlessXmlSpacePreserve";
            this._normalizeUnlessXmlSpacePreserve.Size = new System.Drawing.Size(273, 21);
            this._normalizeUnlessXmlSpacePreserve.TabIndex = 1;
            this._normalizeUnlessXmlSpacePreserve.TabStop = true;
            this._normalizeUnlessXmlSpacePreserve.Text = "Normalize unless xml:space=\'preserve\'";
            this._normalizeUnlessXmlSpacePreserve.UseVisualStyleBackColor = true;
            // 
            // _alwaysPreserve
            // 
            this._alwaysPreserve.AutoSize = true;
            this._alwaysPreserve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._alwaysPreserve.Location = new System.Drawing.Point(7, 4);
            this._alwaysPreserve.Margin = new System.Windows.Forms.Padding(7, 4, 4, 1);
            this._alwaysPreserve.Name = "_alwaysPreserve";
            this._alwaysPreserve.Size = new System.Drawing.Size(132, 21);
            this._alwaysPreserve.TabIndex = 2;
            this._alwaysPreserve.TabStop = true;
            this._alwaysPreserve.Text = "Always preserve";
            this._alwaysPreserve.UseVisualStyleBackColor = true;
            // 
            // _alwaysNormalize
            // 
            this._alwaysNormalize.AutoSize = true;
            this._alwaysNormalize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._alwaysNormalize.Location = new System.Drawing.Point(7, 48);
            this._alwaysNormalize.Margin = new System.Windows.Forms.Padding(7, 0, 4, 0);
            this._alwaysNormalize.Name = "_alwaysNormalize";
            this._alwaysNormalize.Size = new System.Drawing.Size(137, 21);
            this._alwaysNormalize.TabIndex = 0;
            this._alwaysNormalize.TabStop = true;
            this._alwaysNormalize.Text = "Always normalize";
            this._alwaysNormalize.UseVisualStyleBackColor = true;
            // 
            // WhitespaceNormalizationOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WhitespaceNormalizationOptionsControl";
            this.Size = new System.Drawing.Size(467, 308);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private RadioButton _normalizeUnlessXmlSpacePreserve;
        private RadioButton _alwaysPreserve;
        private RadioButton _alwaysNormalize;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
