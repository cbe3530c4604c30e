/*
 * Binds a GeneralSettings object to a Windows Forms panel of checkboxes, radio buttons and a
 * number box. Assigning Settings stores the object and copies its values into the controls through
 * UpdateControl, and UpdateSettings copies the control state back into that same object. The
 * number box is checked for integer input on key events. InitializeComponent builds and lays out
 * the controls from resources.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xliff
{
    public class GeneralSettingsControl : UserControl, IFileTypeSettingsAware<GeneralSettings>
    {
        /// <summary>
        /// UpdateControl and UpdateSettings both read and write this object, and neither checks it
        /// for null, so it must be set through Settings before either runs.
        /// </summary>
        private GeneralSettings _settings;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private CheckBox ckbProcessSDLXLIFF;
        private ToolTip toolTip1;
        private GroupBox grpInlineElementDisplay;
        private RadioButton rdID;
        private RadioButton rdTextContent;
        private RadioButton rdEQUITEXT;
        private CheckBox ckDisplayNonTrans;
        private CheckBox ckDisplayTransunitStructure;
        private GroupBox grpContext;
        private CheckBox ckbMenuName;
        private CheckBox ckbMenuOption;
        private CheckBox ckbMenu;
        private CheckBox ckbResName;
        private CheckBox ckbResType;
        private CheckBox ckDisplayGroupStructure;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox ckOverwriteTargetLanguageAttribute;
        private TextBox txNumber;
        private CheckBox ckShortingOfDisplaytext;
        private ErrorProvider errorProvider;
        private CheckBox chkAddSegmentation;
        private CheckBox chkIncludeLeadingTags;
        private Panel panel1;

        public GeneralSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overwrites the checked states set in InitializeComponent with values from _settings; the
        /// Settings setter and the settings page after a reset or refresh both call it.
        /// </summary>
        internal void UpdateControl()
        {
            ckDisplayNonTrans.Checked = _settings.DisplayNonTranslateAsLocked;
            // The checkbox means add segmentation, so it shows the negation of IgnoreSegmentation,
            // and UpdateSettings negates it back.
            chkAddSegmentation.Checked = !_settings.IgnoreSegmentation;
            chkIncludeLeadingTags.Checked = _settings.IncludeLeadingTags;
            ckShortingOfDisplaytext.Checked = _settings.EnableDisplayTextLength;
            txNumber.Text = _settings.DisplayTextLength.ToString();
            ckDisplayGroupStructure.Checked = _settings.GenerateGroupStructure;
            ckDisplayTransunitStructure.Checked = _settings.GenerateTransUnitStructure;
            ckbMenu.Checked = _settings.Menu;
            ckbMenuName.Checked = _settings.MenuName;
            ckbMenuOption.Checked = _settings.MenuOption;
            ckOverwriteTargetLanguageAttribute.Checked = _settings.OverwriteTargetLanguage;
            ckbResName.Checked = _settings.ResourceName;
            ckbResType.Checked = _settings.ResourceType;
            // Any tag text type other than Equitext or Textcontent selects the ID button, and
            // UpdateSettings maps that button back to Id.
            switch (_settings.TagTextType)
            {
                case TagTextType.Equitext:
                    rdEQUITEXT.Checked = true;
                    break;
                case TagTextType.Textcontent:
                    rdTextContent.Checked = true;
                    break;
                default:
                    rdID.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Writes the control state into the existing _settings object in place; the settings page
        /// calls this before saving.
        /// </summary>
        internal void UpdateSettings()
        {
            _settings.DisplayNonTranslateAsLocked = ckDisplayNonTrans.Checked;
            _settings.IgnoreSegmentation = !chkAddSegmentation.Checked;
            _settings.EnableDisplayTextLength = ckShortingOfDisplaytext.Checked;
            _settings.IncludeLeadingTags = chkIncludeLeadingTags.Checked;
            int res;
            // Text that is not an integer, such as an empty box, leaves DisplayTextLength at its
            // previous value; "40" stores 40.
            if (int.TryParse(txNumber.Text, out res))
            {
                _settings.DisplayTextLength = res;
            }
            _settings.GenerateGroupStructure = ckDisplayGroupStructure.Checked;
            _settings.GenerateTransUnitStructure = ckDisplayTransunitStructure.Checked;
            _settings.Menu = ckbMenu.Checked;
            _settings.MenuName = ckbMenuName.Checked;
            _settings.MenuOption = ckbMenuOption.Checked;
            _settings.OverwriteTargetLanguage = ckOverwriteTargetLanguageAttribute.Checked;
            _settings.ResourceName = ckbResName.Checked;
            _settings.ResourceType = ckbResType.Checked;


            // The three buttons share one group box, so at most one is checked; if none is, Id is
            // stored.
            if (rdEQUITEXT.Checked)
            {
                _settings.TagTextType = TagTextType.Equitext;
            }
            else if (rdTextContent.Checked)
            {
                _settings.TagTextType = TagTextType.Textcontent;
            }
            else
            {
                _settings.TagTextType = TagTextType.Id;
            }
        }

        /// <summary>
        /// KeyPress fires before the typed character reaches Text, so this checks the earlier
        /// contents, and KeyUp repeats the check after the change.
        /// </summary>
        private void txNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidateTxErrorForNumericValues();
        }

        private void txNumber_KeyUp(object sender, KeyEventArgs e)
        {
            ValidateTxErrorForNumericValues();
        }

        /// <summary>
        /// For text that is not an integer, for example "12a" or an empty box, this shows an error
        /// beside the box and clears its text; for a valid integer it clears the error.
        /// </summary>
        private void ValidateTxErrorForNumericValues()
        {
            if (int.TryParse(txNumber.Text, out int _))
            {
                errorProvider.SetError(txNumber, "");
            }
            else
            {
                errorProvider.SetError(txNumber, "Only integer value.");
                txNumber.Text = "";
            }
        }

        #region IFileTypeSettingsAware<GeneralSettings> Members

        public GeneralSettings Settings
        {
            get { return _settings; }
            // Assigning pushes the new object into the controls at once.
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the tool tip and error provider created in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Text, positions and tool tips come from the resource file, and the checked states set
        /// here last only until UpdateControl runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingsControl));
            groupBox1 = new GroupBox();
            panel1 = new Panel();
            ckDisplayNonTrans = new CheckBox();
            ckOverwriteTargetLanguageAttribute = new CheckBox();
            chkIncludeLeadingTags = new CheckBox();
            grpContext = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            ckbResType = new CheckBox();
            ckbMenuName = new CheckBox();
            ckbResName = new CheckBox();
            ckbMenuOption = new CheckBox();
            ckbMenu = new CheckBox();
            ckDisplayTransunitStructure = new CheckBox();
            ckbProcessSDLXLIFF = new CheckBox();
            chkAddSegmentation = new CheckBox();
            ckDisplayGroupStructure = new CheckBox();
            grpInlineElementDisplay = new GroupBox();
            txNumber = new TextBox();
            rdTextContent = new RadioButton();
            ckShortingOfDisplaytext = new CheckBox();
            rdEQUITEXT = new RadioButton();
            rdID = new RadioButton();
            toolTip1 = new ToolTip(components);
            errorProvider = new ErrorProvider(components);
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            grpContext.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            grpInlineElementDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            //
            // groupBox1
            //
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(panel1);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            //
            // panel1
            //
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(ckDisplayNonTrans);
            panel1.Controls.Add(ckOverwriteTargetLanguageAttribute);
            panel1.Controls.Add(chkIncludeLeadingTags);
            panel1.Controls.Add(grpContext);
            panel1.Controls.Add(ckDisplayTransunitStructure);
            panel1.Controls.Add(ckbProcessSDLXLIFF);
            panel1.Controls.Add(chkAddSegmentation);
            panel1.Controls.Add(ckDisplayGroupStructure);
            panel1.Controls.Add(grpInlineElementDisplay);
            panel1.Name = "panel1";
            //
            // ckDisplayNonTrans
            //
            resources.ApplyResources(ckDisplayNonTrans, "ckDisplayNonTrans");
            ckDisplayNonTrans.Checked = true;
            ckDisplayNonTrans.CheckState = CheckState.Checked;
            ckDisplayNonTrans.Name = "ckDisplayNonTrans";
            toolTip1.SetToolTip(ckDisplayNonTrans, resources.GetString("ckDisplayNonTrans.ToolTip"));
            ckDisplayNonTrans.UseVisualStyleBackColor = true;
            //
            // ckOverwriteTargetLanguageAttribute
            //
            resources.ApplyResources(ckOverwriteTargetLanguageAttribute, "ckOverwriteTargetLanguageAttribute");
            ckOverwriteTargetLanguageAttribute.Name = "ckOverwriteTargetLanguageAttribute";
            toolTip1.SetToolTip(ckOverwriteTargetLanguageAttribute, resources.GetString("ckOverwriteTargetLanguageAttribute.ToolTip"));
            ckOverwriteTargetLanguageAttribute.UseVisualStyleBackColor = true;
            //
            // chkIncludeLeadingTags
            //
            resources.ApplyResources(chkIncludeLeadingTags, "chkIncludeLeadingTags");
            chkIncludeLeadingTags.Name = "chkIncludeLeadingTags";
            toolTip1.SetToolTip(chkIncludeLeadingTags, resources.GetString("chkIncludeLeadingTags.ToolTip"));
            chkIncludeLeadingTags.UseVisualStyleBackColor = true;
            //
            // grpContext
            //
            resources.ApplyResources(grpContext, "grpContext");
            grpContext.Controls.Add(tableLayoutPanel1);
            grpContext.Name = "grpContext";
            grpContext.TabStop = false;
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(ckbResType, 0, 0);
            tableLayoutPanel1.Controls.Add(ckbMenuName, 1, 1);
            tableLayoutPanel1.Controls.Add(ckbResName, 0, 1);
            tableLayoutPanel1.Controls.Add(ckbMenuOption, 1, 0);
            tableLayoutPanel1.Controls.Add(ckbMenu, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // ckbResType
            //
            resources.ApplyResources(ckbResType, "ckbResType");
            ckbResType.Checked = true;
            ckbResType.CheckState = CheckState.Checked;
            ckbResType.Name = "ckbResType";
            toolTip1.SetToolTip(ckbResType, resources.GetString("ckbResType.ToolTip"));
            ckbResType.UseVisualStyleBackColor = true;
            //
            // ckbMenuName
            //
            resources.ApplyResources(ckbMenuName, "ckbMenuName");
            ckbMenuName.Checked = true;
            ckbMenuName.CheckState = CheckState.Checked;
            ckbMenuName.Name = "ckbMenuName";
            toolTip1.SetToolTip(ckbMenuName, resources.GetString("ckbMenuName.ToolTip"));
            ckbMenuName.UseVisualStyleBackColor = true;
            //
            // ckbResName
            //
            resources.ApplyResources(ckbResName, "ckbResName");
            ckbResName.Checked = true;
            ckbResName.CheckState = CheckState.Checked;
            ckbResName.Name = "ckbResName";
            toolTip1.SetToolTip(ckbResName, resources.GetString("ckbResName.ToolTip"));
            ckbResName.UseVisualStyleBackColor = true;
            //
            // ckbMenuOption
            //
            resources.ApplyResources(ckbMenuOption, "ckbMenuOption");
            ckbMenuOption.Checked = true;
            ckbMenuOption.CheckState = CheckState.Checked;
            ckbMenuOption.Name = "ckbMenuOption";
            toolTip1.SetToolTip(ckbMenuOption, resources.GetString("ckbMenuOption.ToolTip"));
            ckbMenuOption.UseVisualStyleBackColor = true;
            //
            // ckbMenu
            //
            resources.ApplyResources(ckbMenu, "ckbMenu");
            ckbMenu.Checked = true;
            ckbMenu.CheckState = CheckState.Checked;
            ckbMenu.Name = "ckbMenu";
            toolTip1.SetToolTip(ckbMenu, resources.GetString("ckbMenu.ToolTip"));
            ckbMenu.UseVisualStyleBackColor = true;
            //
            // ckDisplayTransunitStructure
            //
            resources.ApplyResources(ckDisplayTransunitStructure, "ckDisplayTransunitStructure");
            ckDisplayTransunitStructure.Checked = true;
            ckDisplayTransunitStructure.CheckState = CheckState.Checked;
            ckDisplayTransunitStructure.Name = "ckDisplayTransunitStructure";
            toolTip1.SetToolTip(ckDisplayTransunitStructure, resources.GetString("ckDisplayTransunitStructure.ToolTip"));
            ckDisplayTransunitStructure.UseVisualStyleBackColor = true;
            //
            // ckbProcessSDLXLIFF
            //
            resources.ApplyResources(ckbProcessSDLXLIFF, "ckbProcessSDLXLIFF");
            ckbProcessSDLXLIFF.Name = "ckbProcessSDLXLIFF";
            toolTip1.SetToolTip(ckbProcessSDLXLIFF, resources.GetString("ckbProcessSDLXLIFF.ToolTip"));
            ckbProcessSDLXLIFF.UseVisualStyleBackColor = true;
            //
            // chkAddSegmentation
            //
            resources.ApplyResources(chkAddSegmentation, "chkAddSegmentation");
            chkAddSegmentation.Name = "chkAddSegmentation";
            toolTip1.SetToolTip(chkAddSegmentation, resources.GetString("chkAddSegmentation.ToolTip"));
            chkAddSegmentation.UseVisualStyleBackColor = true;
            //
            // ckDisplayGroupStructure
            //
            resources.ApplyResources(ckDisplayGroupStructure, "ckDisplayGroupStructure");
            ckDisplayGroupStructure.Checked = true;
            ckDisplayGroupStructure.CheckState = CheckState.Checked;
            ckDisplayGroupStructure.Name = "ckDisplayGroupStructure";
            toolTip1.SetToolTip(ckDisplayGroupStructure, resources.GetString("ckDisplayGroupStructure.ToolTip"));
            ckDisplayGroupStructure.UseVisualStyleBackColor = true;
            //
            // grpInlineElementDisplay
            //
            resources.ApplyResources(grpInlineElementDisplay, "grpInlineElementDisplay");
            grpInlineElementDisplay.Controls.Add(txNumber);
            grpInlineElementDisplay.Controls.Add(rdTextContent);
            grpInlineElementDisplay.Controls.Add(ckShortingOfDisplaytext);
            grpInlineElementDisplay.Controls.Add(rdEQUITEXT);
            grpInlineElementDisplay.Controls.Add(rdID);
            grpInlineElementDisplay.Name = "grpInlineElementDisplay";
            grpInlineElementDisplay.TabStop = false;
            //
            // txNumber
            //
            resources.ApplyResources(txNumber, "txNumber");
            txNumber.Name = "txNumber";
            txNumber.KeyPress += new KeyPressEventHandler(txNumber_KeyPress);
            txNumber.KeyUp += new KeyEventHandler(txNumber_KeyUp);
            //
            // rdTextContent
            //
            rdTextContent.AllowDrop = true;
            resources.ApplyResources(rdTextContent, "rdTextContent");
            rdTextContent.Name = "rdTextContent";
            toolTip1.SetToolTip(rdTextContent, resources.GetString("rdTextContent.ToolTip"));
            rdTextContent.UseVisualStyleBackColor = true;
            //
            // ckShortingOfDisplaytext
            //
            resources.ApplyResources(ckShortingOfDisplaytext, "ckShortingOfDisplaytext");
            ckShortingOfDisplaytext.Checked = true;
            ckShortingOfDisplaytext.CheckState = CheckState.Checked;
            ckShortingOfDisplaytext.Name = "ckShortingOfDisplaytext";
            toolTip1.SetToolTip(ckShortingOfDisplaytext, resources.GetString("ckShortingOfDisplaytext.ToolTip"));
            ckShortingOfDisplaytext.UseVisualStyleBackColor = true;
            //
            // rdEQUITEXT
            //
            rdEQUITEXT.AllowDrop = true;
            resources.ApplyResources(rdEQUITEXT, "rdEQUITEXT");
            rdEQUITEXT.Name = "rdEQUITEXT";
            toolTip1.SetToolTip(rdEQUITEXT, resources.GetString("rdEQUITEXT.ToolTip"));
            rdEQUITEXT.UseVisualStyleBackColor = true;
            //
            // rdID
            //
            rdID.AllowDrop = true;
            resources.ApplyResources(rdID, "rdID");
            rdID.Checked = true;
            rdID.Name = "rdID";
            rdID.TabStop = true;
            toolTip1.SetToolTip(rdID, resources.GetString("rdID.ToolTip"));
            rdID.UseVisualStyleBackColor = true;
            //
            // errorProvider
            //
            errorProvider.ContainerControl = this;
            //
            // GeneralSettingsControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "GeneralSettingsControl";
            groupBox1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            grpContext.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            grpInlineElementDisplay.ResumeLayout(false);
            grpInlineElementDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
