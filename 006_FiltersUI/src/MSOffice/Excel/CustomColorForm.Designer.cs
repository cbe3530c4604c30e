namespace Filters.UI.MSOffice.Excel
{
    partial class CustomColorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomColorForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.redLabel = new System.Windows.Forms.Label();
            this.G = new System.Windows.Forms.NumericUpDown();
            this.B = new System.Windows.Forms.NumericUpDown();
            this.R = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.customColorBox = new System.Windows.Forms.RadioButton();
            this.Ok = new Filters.UI.Common.AdministrationUI.ButtonPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.redLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.G, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.B, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.R, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.customColorBox, 6, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // redLabel
            // 
            resources.ApplyResources(this.redLabel, "redLabel");
            this.redLabel.Name = "redLabel";
            // 
            // G
            // 
            resources.ApplyResources(this.G, "G");
            this.G.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.G.Name = "G";
            this.G.ValueChanged += new System.EventHandler(this.Rgb_ValueChanged);
            // 
            // B
            // 
            resources.ApplyResources(this.B, "B");
            this.B.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.B.Name = "B";
            this.B.ValueChanged += new System.EventHandler(this.Rgb_ValueChanged);
            // 
            // R
            // 
            resources.ApplyResources(this.R, "R");
            this.R.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.R.Name = "R";
            this.R.ValueChanged += new System.EventHandler(this.Rgb_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // customColorBox
            // 
            resources.ApplyResources(this.customColorBox, "customColorBox");
            this.customColorBox.Name = "customColorBox";
            this.customColorBox.UseVisualStyleBackColor = false;
            // 
            // Ok
            // 
            this.Ok.ButtonHeight = 23;
            this.Ok.ButtonMargin = 8;
            this.Ok.ButtonRightMargin = 8;
            this.Ok.ButtonTopMargin = 8;
            this.Ok.ButtonWidth = 75;
            resources.ApplyResources(this.Ok, "Ok");
            this.Ok.Name = "Ok";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.Ok, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // CustomColorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CustomColorForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.NumericUpDown R;
        private System.Windows.Forms.Label redLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown G;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown B;
        private Common.AdministrationUI.ButtonPanel Ok;
        private System.Windows.Forms.RadioButton customColorBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
