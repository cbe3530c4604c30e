/*
 * Edits a text markup definition made of a start text and an end text, or a single text when
 * Standalone is set. Standalone relabels the first field and hides the end field, and
 * ValidateInput then requires the start text in every mode but the end text only outside
 * standalone mode.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
    public partial class TextMarkupDataControl : UserControl
    {
        private bool _standalone;

        public TextMarkupDataControl()
        {
            InitializeComponent();
        }

        #region Public Properties

        public bool Standalone
        {
            get { return _standalone; }
            set
            {
                _standalone = value;

                // The same box holds the only text in standalone mode and the start text
                // otherwise, so only its label changes.
                label1.Text = _standalone ? StringResources.TextPropertiesControl_Text : StringResources.TextPropertiesControl_StartText;

                _endTextLabel.Visible = _endTextBox.Visible = !_standalone;
            }
        }

        public string StartText
        {
            get { return _startTextBox.Text; }
            set { _startTextBox.Text = value; }
        }

        public string EndText
        {
            // Still returns the hidden box's contents in standalone mode.
            get { return _endTextBox.Text; }
            set { _endTextBox.Text = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// With showMessage false it only returns false; otherwise it shows a message that fits the
        /// mode and focuses the empty field. The start text is checked first, so at most one
        /// message appears per call.
        /// </summary>
        public bool ValidateInput(bool showMessage)
        {
            if (string.IsNullOrEmpty(StartText))
            {
                if (showMessage)
                {
                    if (Standalone)
                    {
                        MessageBox.Show(this, StringResources.TextPropertiesControl_Error_NoText, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                    }
                    else
                    {
                        MessageBox.Show(this, StringResources.TextPropertiesControl_Error_NoStartText, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    _startTextBox.Focus();
                }
                
                return false;
            }

            if (!Standalone && string.IsNullOrEmpty(EndText))
            {
                if (showMessage)
                {                    
                    MessageBox.Show(this, StringResources.TextPropertiesControl_Error_NoEndText, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _endTextBox.Focus();
                }

                return false;
            }

            return true;
        }

        #endregion
    }
}
