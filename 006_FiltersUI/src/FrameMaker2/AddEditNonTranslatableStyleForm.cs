/*
 * Modal dialog that asks for one style name, optionally pre-filled for editing, and passes it to a
 * caller-supplied callback when OK is clicked. The OK button's DialogResult closes the form unless
 * the callback returns false. In that case the result is reset and the dialog stays open.
 */
using Filters.UI.Common.Shared;
using Filters.UI.FrameMaker;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Filters.UI.FrameMaker2
{
    public class AddEditNonTranslatableStyleForm : Form
    {
        /// <summary>
        /// Receives the name untrimmed, exactly as typed. Returning true accepts it and lets the
        /// dialog close.
        /// </summary>
        private readonly Func<string, bool> _addNonTranslatableStyle;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox tbStyleName;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;

        public AddEditNonTranslatableStyleForm(Func<string, bool> addNonTranslatableStyle, string name = null)
        {
            _addNonTranslatableStyle = addNonTranslatableStyle;
            InitializeComponent();
            tbStyleName.Select();
            if (name == null)
            {
                return;
            }

            // Setting the text fires TextChanged, which enables OK for a non-blank pre-filled
            // name.
            tbStyleName.Text = name;
        }

        private void tbStyleName_TextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Whitespace-only names leave OK disabled.
            btnOk.Enabled = textBox.Text.Trim().Length > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!_addNonTranslatableStyle(tbStyleName.Text))
            {
                // Setting None cancels the close that btnOk's DialogResult of OK would otherwise
                // cause, so the user can correct the entry.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditNonTranslatableStyleForm));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tbStyleName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tbStyleName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tbStyleName
            // 
            resources.ApplyResources(this.tbStyleName, "tbStyleName");
            this.tbStyleName.Name = "tbStyleName";
            this.tbStyleName.TextChanged += new System.EventHandler(this.tbStyleName_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AddEditNonTranslatableStyleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "AddEditNonTranslatableStyleForm";
            this.ShowIcon = false;
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
