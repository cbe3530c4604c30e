/*
 * A dialog that edits one InlineRule in place: its opening and closing patterns, whether it is a
 * pair or a placeholder, whether its content is translatable or protected, case handling,
 * formatting and advanced tag properties. The constructor copies the rule into the controls, and
 * Load fills the two combo boxes and selects the rule's values. The handlers write back into the
 * same rule object as the user types or chooses. On OK the button panel handler checks the
 * required patterns and copies every control value to the rule. One FontFormattingForm is reused
 * for every formatting edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Filters.UI.Common.AdministrationUI;
using Garletor.FileTypeSupport.Native.RegEx;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Rule = Garletor.FileTypeSupport.Native.RegEx.Rule;


namespace Filters.UI.RegEx
{
    public class AddInlineRule : Form
    {
        /// <summary>
        /// Created once and shown again for each edit, so the rule's stored formatting is loaded
        /// into it before each showing.
        /// </summary>
        public readonly FontFormattingForm _form;
        /// <summary>
        /// The rule being edited. The handlers write into this object directly, so the caller sees
        /// the changes through the same reference.
        /// </summary>
        public readonly InlineRule _Item;

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private ComboBox cb_RuleType;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label2;
        private ComboBox comboBoxTranslate;
        private Label label4;
        private TextBox textBoxFormatting;
        private Button buttonEditFormatting;
        private Button _AdvancedSettingsButton;
        private GroupBox _ruleGroupBox;
        private ButtonPanel buttonPanel1;
        private TextBox tb_Opening;
        private Label l_Closing;
        private Label l_Opening;
        private TextBox tb_Closing;
        private CheckBox cb_IgnoreCase;
        /// <summary>
        /// Shows the regex errors found by the text box handlers beside the opening and closing
        /// boxes.
        /// </summary>
        private ErrorProvider errorProvider;
        

        public AddInlineRule(InlineRule item)
        {
            InitializeComponent();
            _Item = item;
            _form = new FontFormattingForm();

            // Populate the dialogue with the data from the rule
            this.cb_RuleType.SelectedText = item.TagType == Rule.TagTypeOption.PAIR ? StringResources.TagTypePair : StringResources.TagTypePlaceholder;
            // Setting Text raises TextChanged, which stores the value back into the rule and
            // validates it, so a bad stored pattern is flagged as the dialog opens.
            this.tb_Opening.Text = _Item.OpeningDef;
            this.tb_Closing.Text = _Item.ClosingDef;
            this.comboBoxTranslate.SelectedText = item.IsContentTranslatable  ? StringResources.AlwaysTranslatableText : StringResources.Protected;
            this.cb_IgnoreCase.Checked = _Item.IgnoreCase;
          
            // When there is no stored formatting, the description box stays empty and the form is
            // left unset.
            if (_Item.FormattingGroupSettings != null)
            {
                _form.SetFormatSettings(FormattingInflator.InflateFormattingToDictionary(_Item.FormattingGroupSettings));
                this.textBoxFormatting.Text = _form.GetFormattingDescription();
            }
        }

        private void buttonEditFormatting_Click(object sender, EventArgs e)
        {
            // Reloads the stored formatting so the form shows the rule's current values rather
            // than edits from a cancelled showing.
            if (_Item.FormattingGroupSettings != null)
            {
                _form.SetFormatSettings(FormattingInflator.InflateFormattingToDictionary(_Item.FormattingGroupSettings));
            }

            // Cancel leaves both the rule's formatting and the description untouched.
            if (_form.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            FormattingGroup group = new FormattingGroup();

            foreach (IFormattingItem formattingItem in _form.GetFormatSettings())
            {
                group.Add(formattingItem);
            }

            // if there are no settings in the group - set the fontFormatting to null
            if (group.Count == 0)
            {
                // An empty selection is stored as null rather than as an empty group, which
                // matches the null checks made when loading.
                this._Item.FormattingGroupSettings = null;
                this.textBoxFormatting.Text = string.Empty;
                return;
            }

            // Deflated into the stored form that InflateFormattingToDictionary reads back when the
            // form is next loaded.
            this._Item.FormattingGroupSettings = FormattingInflator.DeflateFormatting(group);
            this.textBoxFormatting.Text = _form.GetFormattingDescription();
        }

        private void cb_RuleType_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Placeholders have no closing part, so the closing box is hidden and cleared, content
            // is forced to index 1 (Protected), and formatting editing is disabled. The item count
            // checks matter because Load selects the rule type before it fills comboBoxTranslate,
            // so on that first call the list is still empty.
            if (cb_RuleType.SelectedItem.ToString() == StringResources.TagTypePlaceholder)
            {
                this.l_Closing.Visible = false;
                this.tb_Closing.Visible = false;
                if (comboBoxTranslate.Items.Count > 0)
                {
                    comboBoxTranslate.SelectedIndex = 1;
                }
                this.comboBoxTranslate.Enabled = false;
                buttonEditFormatting.Enabled = false;

                _Item.ClosingDef = "";
                // Clearing the box raises TextChanged, but that handler returns early on empty
                // text, so the rule's closing pattern is cleared explicitly above.
                tb_Closing.Text = "";
            }
            else
            {
                this.l_Closing.Visible = true;
                this.tb_Closing.Visible = true;
                this.comboBoxTranslate.Enabled = true;
                if (comboBoxTranslate.Items.Count > 0)
                {
                    // Index 0 is the always-translatable entry added in Load.
                    comboBoxTranslate.SelectedIndex = 0;
                }

                buttonEditFormatting.Enabled = true;
            }
        }

        private void AddInlineRule_Load(object sender, EventArgs e)
        {
            // The lists are filled only while empty, which keeps entries from being duplicated.
            if (cb_RuleType.Items.Count == 0)
            {
                cb_RuleType.Items.Add(StringResources.TagTypePair);
                cb_RuleType.Items.Add(StringResources.TagTypePlaceholder);
            }
         
            // Selecting here raises SelectedIndexChanged, which sets visibility and enabled state
            // for the chosen type.
            cb_RuleType.SelectedItem = (_Item.TagType == Rule.TagTypeOption.PAIR )? StringResources.TagTypePair : StringResources.TagTypePlaceholder;

            if (comboBoxTranslate.Items.Count == 0)
            {
                comboBoxTranslate.Items.Add(StringResources.AlwaysTranslatableText);
                comboBoxTranslate.Items.Add(StringResources.Protected);
            }
            // Runs after the type handler, so the rule's stored translatability takes precedence
            // over that handler's default.
            comboBoxTranslate.SelectedItem = _Item.IsContentTranslatable ? StringResources.AlwaysTranslatableText : StringResources.Protected;
        }

      
        private void buttonPanel1_ButtonClicked(Button sender, Buttons buttonType)
        {
            if (buttonType == Buttons.OK)
            {
                // A pair needs both patterns, while a placeholder, checked next, needs only the
                // opening one.
                if (cb_RuleType.SelectedItem.ToString() == StringResources.TagTypePair)
                {
                    if (tb_Closing.Text.Length == 0 || tb_Opening.Text.Length == 0)
                    {
                        MessageBox.Show(StringResources.Error_InlineTagCompleteBoth, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Resetting DialogResult to None is how a modal form is kept open after
                        // the message.
                        this.DialogResult = DialogResult.None;
                    }
                }

                if (cb_RuleType.SelectedItem.ToString() == StringResources.TagTypePlaceholder)
                {
                    if (tb_Opening.Text.Length == 0)
                    {
                        MessageBox.Show(StringResources.Error_InlineTagCompleteOpen, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.DialogResult = DialogResult.None;
                    }
                }
                _Item.OpeningDef = tb_Opening.Text;
                _Item.ClosingDef = tb_Closing.Text;
                // Any selection other than the pair text maps to PLACEHOLDER.
                _Item.TagType = cb_RuleType.SelectedItem.ToString() == StringResources.TagTypePair ? Rule.TagTypeOption.PAIR : Rule.TagTypeOption.PLACEHOLDER;
                // Only the first entry gives true, and Protected gives false.
                _Item.IsContentTranslatable = comboBoxTranslate.SelectedItem.ToString() == StringResources.AlwaysTranslatableText;
                _Item.IgnoreCase = this.cb_IgnoreCase.Checked;
            }

        }

        private void _AdvancedSettingsButton_Click(object sender, EventArgs e)
        {
            // The current selection is written to the rule first, so the advanced form receives
            // the type chosen in this dialog.
            _Item.TagType = cb_RuleType.SelectedItem.ToString() == StringResources.TagTypePair ? Rule.TagTypeOption.PAIR : Rule.TagTypeOption.PLACEHOLDER;
            AdvancedTagPropertiesForm atpf = new AdvancedTagPropertiesForm(_Item);
            atpf.ShowDialog(this);

        }

        private void tb_Opening_TextChanged(object sender, EventArgs e)
        {
            // Empty text is neither stored nor validated. The OK check reports a missing opening
            // pattern instead.
            if (tb_Opening.Text.Length == 0) return;

            _Item.OpeningDef = tb_Opening.Text;

            try
            {
                // ValidateSource reports a bad pattern by throwing ArgumentException, which is
                // caught below. On success the error is cleared and the text is turned back to
                // black.
                _Item.ValidateSource();
                
                errorProvider.SetError(tb_Opening, "");
                tb_Opening.ForeColor = Color.Black;
            }
            catch (ArgumentException arex)
            {
                errorProvider.SetIconAlignment(tb_Opening, ErrorIconAlignment.MiddleRight);
                // A padding of -20 pixels draws the icon inside the box's right edge instead of
                // beside it.
                errorProvider.SetIconPadding(tb_Opening, -20);
                errorProvider.SetError(tb_Opening, StringResources.Error_IncorrectRX + "\n" + arex.Message);
                tb_Opening.ForeColor = Color.Red;
            }
        }

        private void tb_Closing_TextChanged(object sender, EventArgs e)
        {
            if (tb_Closing.Text.Length == 0) return;
            _Item.ClosingDef = tb_Closing.Text;

            try
            {
                // Follows the same flow as the opening box, but validates the closing pattern with
                // ValidateTarget.
                _Item.ValidateTarget();
                errorProvider.SetError(tb_Closing, "");
                tb_Closing.ForeColor = Color.Black;
            }
            catch (ArgumentException arex)
            {
                errorProvider.SetIconAlignment(tb_Closing, ErrorIconAlignment.MiddleRight);
                errorProvider.SetIconPadding(tb_Closing, -20);
                errorProvider.SetError(tb_Closing, StringResources.Error_IncorrectRX + "\n" + arex.Message);
                tb_Closing.ForeColor = Color.Red;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddInlineRule));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.cb_RuleType = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label2 = new Label();
            this.comboBoxTranslate = new ComboBox();
            this.label4 = new Label();
            this.textBoxFormatting = new TextBox();
            this.buttonEditFormatting = new Button();
            this._AdvancedSettingsButton = new Button();
            this._ruleGroupBox = new GroupBox();
            this.cb_IgnoreCase = new CheckBox();
            this.tb_Closing = new TextBox();
            this.tb_Opening = new TextBox();
            this.l_Closing = new Label();
            this.l_Opening = new Label();
            this.buttonPanel1 = new ButtonPanel();
            this.errorProvider = new ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this._ruleGroupBox.SuspendLayout();
            ((ISupportInitialize) this.errorProvider).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_RuleType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._ruleGroupBox, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cb_RuleType
            // 
            resources.ApplyResources(this.cb_RuleType, "cb_RuleType");
            this.cb_RuleType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_RuleType.FormattingEnabled = true;
            this.cb_RuleType.Name = "cb_RuleType";
            this.cb_RuleType.SelectedIndexChanged += new EventHandler(this.cb_RuleType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxTranslate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.textBoxFormatting, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.buttonEditFormatting, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this._AdvancedSettingsButton, 2, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxTranslate
            // 
            resources.ApplyResources(this.comboBoxTranslate, "comboBoxTranslate");
            this.tableLayoutPanel2.SetColumnSpan(this.comboBoxTranslate, 2);
            this.comboBoxTranslate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTranslate.FormattingEnabled = true;
            this.comboBoxTranslate.Name = "comboBoxTranslate";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxFormatting
            // 
            resources.ApplyResources(this.textBoxFormatting, "textBoxFormatting");
            this.textBoxFormatting.Name = "textBoxFormatting";
            // 
            // buttonEditFormatting
            // 
            resources.ApplyResources(this.buttonEditFormatting, "buttonEditFormatting");
            this.buttonEditFormatting.Name = "buttonEditFormatting";
            this.buttonEditFormatting.UseVisualStyleBackColor = true;
            this.buttonEditFormatting.Click += new EventHandler(this.buttonEditFormatting_Click);
            // 
            // _AdvancedSettingsButton
            // 
            resources.ApplyResources(this._AdvancedSettingsButton, "_AdvancedSettingsButton");
            this._AdvancedSettingsButton.Name = "_AdvancedSettingsButton";
            this._AdvancedSettingsButton.UseVisualStyleBackColor = true;
            this._AdvancedSettingsButton.Click += new EventHandler(this._AdvancedSettingsButton_Click);
            // 
            // _ruleGroupBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._ruleGroupBox, 2);
            this._ruleGroupBox.Controls.Add(this.cb_IgnoreCase);
            this._ruleGroupBox.Controls.Add(this.tb_Closing);
            this._ruleGroupBox.Controls.Add(this.tb_Opening);
            this._ruleGroupBox.Controls.Add(this.l_Closing);
            this._ruleGroupBox.Controls.Add(this.l_Opening);
            resources.ApplyResources(this._ruleGroupBox, "_ruleGroupBox");
            this._ruleGroupBox.Name = "_ruleGroupBox";
            this._ruleGroupBox.TabStop = false;
            // 
            // cb_IgnoreCase
            // 
            resources.ApplyResources(this.cb_IgnoreCase, "cb_IgnoreCase");
            this.cb_IgnoreCase.Name = "cb_IgnoreCase";
            this.cb_IgnoreCase.UseVisualStyleBackColor = true;
            // 
            // tb_Closing
            // 
            resources.ApplyResources(this.tb_Closing, "tb_Closing");
            this.tb_Closing.Name = "tb_Closing";
            this.tb_Closing.TextChanged += new EventHandler(this.tb_Closing_TextChanged);
            // 
            // tb_Opening
            // 
            resources.ApplyResources(this.tb_Opening, "tb_Opening");
            this.tb_Opening.Name = "tb_Opening";
            this.tb_Opening.TextChanged += new EventHandler(this.tb_Opening_TextChanged);
            // 
            // l_Closing
            // 
            resources.ApplyResources(this.l_Closing, "l_Closing");
            this.l_Closing.Name = "l_Closing";
            // 
            // l_Opening
            // 
            resources.ApplyResources(this.l_Opening, "l_Opening");
            this.l_Opening.Name = "l_Opening";
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.ButtonHeight = 23;
            this.buttonPanel1.ButtonMargin = 8;
            this.buttonPanel1.ButtonRightMargin = 8;
            this.buttonPanel1.ButtonTopMargin = 8;
            this.buttonPanel1.ButtonWidth = 75;
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.MinimumSize = new Size(257, 39);
            this.buttonPanel1.Name = "buttonPanel1";
            this.buttonPanel1.ButtonClicked += new ButtonClickEventHandler(this.buttonPanel1_ButtonClicked);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddInlineRule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.buttonPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddInlineRule";
            this.Load += new EventHandler(this.AddInlineRule_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this._ruleGroupBox.ResumeLayout(false);
            this._ruleGroupBox.PerformLayout();
            ((ISupportInitialize) this.errorProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
