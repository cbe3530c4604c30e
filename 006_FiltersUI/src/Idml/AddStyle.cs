/*
 * Shows a dialog for editing one mapping from a style name to a context. The dialog has a text box
 * for the style name and a drop-down list of contexts filled from StandardContextData, where each
 * entry is a ComboString holding a key and a display name. Both constructors build the controls
 * and fill the list. The editing constructor then pushes an existing StyleMapper into the controls
 * through ActualMapping's setter. Reading ActualMapping copies the current control values back
 * into a StyleMapper, and OK and Cancel close the dialog through AcceptButton and CancelButton.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Filters.UI.Idml
{
    public class AddStyle : Form
    {
        /// <summary>
        /// Stays null until the setter runs or the getter is first read; after that the getter
        /// keeps reusing this one instance.
        /// </summary>
        private StyleMapper _ActualMapping = null;
        private IContainer components;
        private Label label1;
        private TextBox tb_StyleName;
        private Button b_OK;
        private Button b_Cancel;
        private Label label2;
        private ComboBox cbl_Contexts;

        /// <summary>
        /// The getter casts SelectedItem to ComboString, so a context must be selected; LoadValues
        /// makes sure of this by selecting index 0.
        /// </summary>
        internal StyleMapper ActualMapping
        {
            get
            {
                if (_ActualMapping == null)
                {
                    // On the first read with no mapping given, a new StyleMapper is built from the
                    // selected key and the typed name.
                    _ActualMapping = new StyleMapper(((ComboString)cbl_Contexts.SelectedItem).InternalValue, tb_StyleName.Text);
                }
                else
                {
                    // On later reads the same object is updated in place, so a mapping passed to
                    // the editing constructor receives the edits directly, including the visible
                    // context name.
                    _ActualMapping.ContextKey = ((ComboString)cbl_Contexts.SelectedItem).InternalValue;
                    _ActualMapping.StyleName = tb_StyleName.Text;
                    _ActualMapping.ContextName = ((ComboString)cbl_Contexts.SelectedItem).VisibleValue;
                }

                return _ActualMapping;
            }
            set
            {
                // A null value throws. A key not in the list makes GetContextID add an item for
                // it, so the index it returns is in range for SelectedIndex.
                _ActualMapping = value;
                tb_StyleName.Text = _ActualMapping.StyleName;
                cbl_Contexts.SelectedIndex = GetContextID(_ActualMapping.ContextKey);
            }
        }

        public AddStyle()
        {
            this.InitializeComponent();
            LoadValues();
        }

        public AddStyle(StyleMapper mappingToEdit)
        {
            this.InitializeComponent();
            LoadValues();

            // Must come after LoadValues: GetContextID searches the filled list, and on an empty
            // list it would append every key as a new item.
            ActualMapping = mappingToEdit;
        }

        /// <summary>
        /// Loads the values
        /// </summary>
        private void LoadValues()
        {
            // Clearing first keeps a repeated call from adding every context a second time.
            cbl_Contexts.Items.Clear();
            foreach (string key in (Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes.StandardContextData.Keys))
            {
                var item = Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes.StandardContextData[key];
                cbl_Contexts.Items.Add(new ComboString(key, item.Name));
            }
            // Selects the first context as the default. If StandardContextData has no keys,
            // setting index 0 on the empty list throws ArgumentOutOfRangeException.
            cbl_Contexts.SelectedIndex = 0;
        }

        /// <summary>
        /// Gets the context id
        /// </summary>
        /// <param name="contextKey">The context key.</param>
        private int GetContextID(string contextKey)
        {
            // Returns the index of the first item whose key matches (== on strings is ordinal and
            // case-sensitive). If none match, it adds an item for the key and returns its index.
            // For example, five items and no match give 5.
            int retVal = 0;

            foreach (object item in cbl_Contexts.Items)
            {
                if (((ComboString)item).InternalValue == contextKey)
                {
                    break;
                }
                retVal++;
            }

            // Because the loop breaks on a match, retVal reaches Count only when nothing matched;
            // for example, a match at the third item leaves it at 2.
            if (retVal == cbl_Contexts.Items.Count)
            {
                // The unknown key is shown as its own display text.
                cbl_Contexts.Items.Add(new ComboString(contextKey, contextKey));
            }

            return retVal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddStyle));
            this.label1 = new System.Windows.Forms.Label();
            this.tb_StyleName = new System.Windows.Forms.TextBox();
            this.b_OK = new System.Windows.Forms.Button();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbl_Contexts = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tb_StyleName
            // 
            resources.ApplyResources(this.tb_StyleName, "tb_StyleName");
            this.tb_StyleName.Name = "tb_StyleName";
            // 
            // b_OK
            // 
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.b_OK, "b_OK");
            this.b_OK.Name = "b_OK";
            this.b_OK.UseVisualStyleBackColor = true;
            // 
            // b_Cancel
            // 
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.b_Cancel, "b_Cancel");
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbl_Contexts
            // 
            this.cbl_Contexts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbl_Contexts.FormattingEnabled = true;
            resources.ApplyResources(this.cbl_Contexts, "cbl_Contexts");
            this.cbl_Contexts.Name = "cbl_Contexts";
            // 
            // AddStyle
            // 
            this.AcceptButton = this.b_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Cancel;
            this.Controls.Add(this.cbl_Contexts);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.tb_StyleName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddStyle";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// A list item that pairs a stored key with display text; the combo box shows whatever ToString
    /// returns, which is VisibleValue.
    /// </summary>
    internal class ComboString
    {
        public ComboString(string internalvalue, string visiblevalue)
        {
            this.InternalValue = internalvalue;
            this.VisibleValue = visiblevalue;
        }

        public string VisibleValue
        {
            get;
            set;
        }

        public string InternalValue
        {
            get;
            set;
        }

        public override string ToString()
        {
            return this.VisibleValue;
        }
    }

    /// <summary>
    /// Follows the same pattern as ComboString, but the stored value is a MultiSelect.
    /// </summary>
    internal class ComboMultipleSelection
    {
        public ComboMultipleSelection(MultiSelect internalvalue, string visiblevalue)
        {
            this.InternalValue = internalvalue;
            this.VisibleValue = visiblevalue;
        }

        public string VisibleValue
        {
            get;
            set;
        }

        public MultiSelect InternalValue
        {
            get;
            set;
        }

        public override string ToString()
        {
            return this.VisibleValue;
        }
    }
}
