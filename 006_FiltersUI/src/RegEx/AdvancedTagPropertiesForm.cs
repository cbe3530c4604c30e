/*
 * Lets the user edit the advanced properties of one InlineRule passed to the constructor. Load
 * copies the rule's values into the check boxes, text box and segmentation-hint radio buttons,
 * with different enabled states for a Placeholder rule. Editing a check box or the text box raises
 * a dirty flag read through IsDirty, and the rule changes only when the button panel reports OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class AdvancedTagPropertiesForm : Form
	{
		private bool _IsDirty;
		/// <summary>
		/// The rule being edited. Load reads it and the OK branch writes straight into this same
		/// object, so the caller sees the changes without anything being returned.
		/// </summary>
		private InlineRule _Item;
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private ButtonPanel buttonPanel1;
		private CheckBox _IsWordStopCheckBox;
		private CheckBox _IsSoftBreakCheckBox;
		private CheckBox _CanHideCheckBox;
		private Label label1;
		private TextBox _TextEquivalentTextBox;
		private GroupBox groupBox1;
		private Label label2;
		private RadioButton r_SegmentationHintInclude;
		private RadioButton r_SegmentationHintIncludeWithText;
		private RadioButton r_SegmentationHintExclude;
		private RadioButton r_SegmentationHintMayExclude;

		/// <summary>
		/// The item is stored after InitializeComponent but is first read in the Load handler, so
		/// it must be non-null by the time the form is shown.
		/// </summary>
		public AdvancedTagPropertiesForm(InlineRule item)
		{
			InitializeComponent();
			_Item = item;
		}

		public bool IsDirty
		{
			get
			{
				return _IsDirty;
			}
		}

		/// <summary>
		/// Load assigns Checked and Text, so this handler and the other change handlers also run
		/// during loading whenever the stored value differs from the control's current one, for
		/// example for a rule whose IsWordStop is true.
		/// </summary>
		private void _IsWordStopCheckBox_CheckedChanged(
			object sender,
			EventArgs e)
		{
			_IsDirty = true;
		}

		private void _IsSoftBreakCheckBox_CheckedChanged(
			object sender,
			EventArgs e)
		{
			_IsDirty = true;
		}

		private void _CanHideCheckBox_CheckedChanged(
			object sender,
			EventArgs e)
		{
			_IsDirty = true;
		}

		private void _TextEquivalentTextBox_TextChanged(
			object sender,
			EventArgs e)
		{
			_IsDirty = true;
		}

		private void buttonPanel1_ButtonClicked(
			Button sender,
			Filters.UI.Common.AdministrationUI.Buttons buttonType)
		{
			if (buttonType == Filters.UI.Common.AdministrationUI.Buttons.OK)
			{
				_Item.IsSoftBreak = _IsSoftBreakCheckBox.Checked;
				_Item.IsWordStop = _IsWordStopCheckBox.Checked;
				_Item.CanHide = _CanHideCheckBox.Checked;
				_Item.TextEquivalent = _TextEquivalentTextBox.Text;
				// All four radio buttons sit in the same container, so at most one is checked; if
				// none of the first three is checked, the rule gets Exclude.
				if (r_SegmentationHintInclude.Checked)
				{
					_Item.PlaceholderBehavior = Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.Include;
				}
				else if (r_SegmentationHintIncludeWithText.Checked)
				{
					_Item.PlaceholderBehavior = Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.IncludeWithText;
				}
				else if (r_SegmentationHintMayExclude.Checked)
				{
					_Item.PlaceholderBehavior = Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.MayExclude;
				}
				else
				{
					_Item.PlaceholderBehavior = Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.Exclude;
				}
			}
		}

		private void AdvancedTagPropertiesForm_Load(object sender, EventArgs e)
		{
			_IsSoftBreakCheckBox.Checked = _Item.IsSoftBreak;
			_IsWordStopCheckBox.Checked = _Item.IsWordStop;
			// For a Placeholder rule CanHide is shown cleared and disabled, so pressing OK writes
			// CanHide false back to the rule; other tag types show their stored CanHide and
			// disable the text equivalent box instead.
			if (_Item.TagType == InlineRule.TagTypeOption.Placeholder)
			{
				_CanHideCheckBox.Checked = false;
				_CanHideCheckBox.Enabled = false;
				_TextEquivalentTextBox.Enabled = true;
				r_SegmentationHintInclude.Enabled = true;
				r_SegmentationHintIncludeWithText.Enabled = true;
				r_SegmentationHintMayExclude.Enabled = true;
				r_SegmentationHintExclude.Enabled = true;
			}
			else
			{
				_CanHideCheckBox.Checked = _Item.CanHide;
				_CanHideCheckBox.Enabled = true;
				_TextEquivalentTextBox.Enabled = false;
				r_SegmentationHintInclude.Enabled = true;
				r_SegmentationHintIncludeWithText.Enabled = true;
				r_SegmentationHintMayExclude.Enabled = true;
				r_SegmentationHintExclude.Enabled = true;
			}
			_TextEquivalentTextBox.Text = _Item.TextEquivalent;

			// A value outside these four cases checks nothing here, which leaves the designer
			// default MayExclude selected.
			switch (_Item.PlaceholderBehavior)
			{
				case Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.Include:
					r_SegmentationHintInclude.Checked = true;
					break;
				case Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.IncludeWithText:
					r_SegmentationHintIncludeWithText.Checked = true;
					break;
				case Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.MayExclude:
					r_SegmentationHintMayExclude.Checked = true;
					break;
				case Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.Exclude:
					r_SegmentationHintExclude.Checked = true;
					break;
			}
		}

		protected override void Dispose(
			bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedTagPropertiesForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._IsWordStopCheckBox = new System.Windows.Forms.CheckBox();
			this._IsSoftBreakCheckBox = new System.Windows.Forms.CheckBox();
			this._CanHideCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this._TextEquivalentTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.r_SegmentationHintInclude = new System.Windows.Forms.RadioButton();
			this.r_SegmentationHintIncludeWithText = new System.Windows.Forms.RadioButton();
			this.r_SegmentationHintExclude = new System.Windows.Forms.RadioButton();
			this.buttonPanel1 = new Filters.UI.Common.AdministrationUI.ButtonPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.r_SegmentationHintMayExclude = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._IsWordStopCheckBox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._IsSoftBreakCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._CanHideCheckBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this._TextEquivalentTextBox, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.r_SegmentationHintMayExclude, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.r_SegmentationHintInclude, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.r_SegmentationHintIncludeWithText, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.r_SegmentationHintExclude, 1, 7);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _IsWordStopCheckBox
			// 
			resources.ApplyResources(this._IsWordStopCheckBox, "_IsWordStopCheckBox");
			this._IsWordStopCheckBox.Name = "_IsWordStopCheckBox";
			this._IsWordStopCheckBox.UseVisualStyleBackColor = true;
			this._IsWordStopCheckBox.CheckedChanged += new System.EventHandler(this._IsWordStopCheckBox_CheckedChanged);
			// 
			// _IsSoftBreakCheckBox
			// 
			resources.ApplyResources(this._IsSoftBreakCheckBox, "_IsSoftBreakCheckBox");
			this._IsSoftBreakCheckBox.Name = "_IsSoftBreakCheckBox";
			this._IsSoftBreakCheckBox.UseVisualStyleBackColor = true;
			this._IsSoftBreakCheckBox.CheckedChanged += new System.EventHandler(this._IsSoftBreakCheckBox_CheckedChanged);
			// 
			// _CanHideCheckBox
			// 
			resources.ApplyResources(this._CanHideCheckBox, "_CanHideCheckBox");
			this._CanHideCheckBox.Name = "_CanHideCheckBox";
			this._CanHideCheckBox.UseVisualStyleBackColor = true;
			this._CanHideCheckBox.CheckedChanged += new System.EventHandler(this._CanHideCheckBox_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _TextEquivalentTextBox
			// 
			resources.ApplyResources(this._TextEquivalentTextBox, "_TextEquivalentTextBox");
			this._TextEquivalentTextBox.Name = "_TextEquivalentTextBox";
			this._TextEquivalentTextBox.TextChanged += new System.EventHandler(this._TextEquivalentTextBox_TextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// r_SegmentationHintInclude
			// 
			resources.ApplyResources(this.r_SegmentationHintInclude, "r_SegmentationHintInclude");
			this.r_SegmentationHintInclude.Name = "r_SegmentationHintInclude";
			this.r_SegmentationHintInclude.UseVisualStyleBackColor = true;
			// 
			// r_SegmentationHintIncludeWithText
			// 
			resources.ApplyResources(this.r_SegmentationHintIncludeWithText, "r_SegmentationHintIncludeWithText");
			this.r_SegmentationHintIncludeWithText.Name = "r_SegmentationHintIncludeWithText";
			this.r_SegmentationHintIncludeWithText.UseVisualStyleBackColor = true;
			// 
			// r_SegmentationHintExclude
			// 
			resources.ApplyResources(this.r_SegmentationHintExclude, "r_SegmentationHintExclude");
			this.r_SegmentationHintExclude.Name = "r_SegmentationHintExclude";
			this.r_SegmentationHintExclude.UseVisualStyleBackColor = true;
			// 
			// buttonPanel1
			// 
			this.buttonPanel1.ButtonHeight = 23;
			this.buttonPanel1.ButtonMargin = 8;
			this.buttonPanel1.ButtonRightMargin = 8;
			this.buttonPanel1.ButtonTopMargin = 8;
			this.buttonPanel1.ButtonWidth = 75;
			resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
			this.buttonPanel1.Name = "buttonPanel1";
			this.buttonPanel1.ButtonClicked += new Filters.UI.Common.AdministrationUI.ButtonClickEventHandler(this.buttonPanel1_ButtonClicked);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// r_SegmentationHintMayExclude
			// 
			resources.ApplyResources(this.r_SegmentationHintMayExclude, "r_SegmentationHintMayExclude");
			this.r_SegmentationHintMayExclude.Checked = true;
			this.r_SegmentationHintMayExclude.Name = "r_SegmentationHintMayExclude";
			this.r_SegmentationHintMayExclude.TabStop = true;
			this.r_SegmentationHintMayExclude.UseVisualStyleBackColor = true;
			// 
			// AdvancedTagPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdvancedTagPropertiesForm";
			this.Load += new System.EventHandler(this.AdvancedTagPropertiesForm_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
