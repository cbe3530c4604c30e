/*
 * Binds an OdfSettings object to the check boxes and radio buttons of this panel in both
 * directions. Assigning Settings stores the object and calls UpdateControl, which copies each
 * setting into its control. After that, each CheckedChanged handler wired in InitializeComponent
 * writes its control's new state back into the stored object. The document-properties mode is the
 * one setting spread over three controls, so the handlers for the include box and both radio
 * buttons first derive the mode from all three and then redraw all three from it. Settings must be
 * assigned before UpdateControl or any handler runs, since both dereference the stored field.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Settings;

namespace Filters.UI.Odf
{
    public partial class OdpSettingsControl : UserControl, IFileTypeSettingsAware<OdfSettings>
    {
        /// <summary>
        /// Assigned only through Settings. Every handler writes into it and the getter returns it,
        /// so it holds the values as edited in the panel.
        /// </summary>
        private OdfSettings odfSettings;

        public OdpSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Public so the page can re-sync the panel after the settings change underneath it. A
        /// Checked write that changes a control's state raises that control's handler. For the four
        /// single boxes, the handler writes back the value just read, so the round trip leaves
        /// those settings unchanged.
        /// </summary>
        public void UpdateControl()
        {
            this.checkBoxExtractHyperlinkLocations.Checked = odfSettings.ExtractHyperlinkLocations;
            this.checkBoxExtractObjectNames.Checked = odfSettings.ExtractObjectNames;
            // Inverted: a ticked box means SkipSpecialFormatting is false. The handler wired to
            // this box applies the same inversion, so a tick writes false back.
            this.checkBoxProcessSpecialFormatting.Checked = !odfSettings.SkipSpecialFormatting;
            checkBoxExtractEmbeddedDrawings.Checked = odfSettings.ExtractEmbeddedDrawings;
            UpdateDocumentPropertiesExtractModeControl();
        }

        private void checkBoxExtractHyperlinkLocations_CheckedChanged(object sender, EventArgs e)
        {
            odfSettings.ExtractHyperlinkLocations = this.checkBoxExtractHyperlinkLocations.Checked;
        }

        private void checkBoxExtractObjectNames_CheckedChanged(object sender, EventArgs e)
        {
            odfSettings.ExtractObjectNames = this.checkBoxExtractObjectNames.Checked;
        }

        /// <summary>
        /// Deriving the mode before redrawing means unticking gives None and disables the radios,
        /// while ticking again picks the mode from whichever radio is still selected.
        /// </summary>
        private void checkBoxIncludeDocumentProperties_CheckedChanged(object sender, EventArgs e)
        {
            SetDocumentPropertiesExtractModeSetting();
            UpdateDocumentPropertiesExtractModeControl();
        }

        /// <summary>
        /// Wired in InitializeComponent to checkBoxProcessSpecialFormatting, not to a box of its
        /// own name.
        /// </summary>
        private void checkBoxExtractHiddenParagraphs_CheckedChanged(object sender, EventArgs e)
        {
            odfSettings.SkipSpecialFormatting = !checkBoxProcessSpecialFormatting.Checked;
        }

        private void checkBoxExtractEmbeddedDrawings_CheckedChanged(object sender, EventArgs e)
        {
            odfSettings.ExtractEmbeddedDrawings = checkBoxExtractEmbeddedDrawings.Checked;
        }

        private void radioButtonAllProperties_CheckedChanged(object sender, EventArgs e)
        {
            SetDocumentPropertiesExtractModeSetting();
            UpdateDocumentPropertiesExtractModeControl();
        }

        private void radioButtonStandardProperties_CheckedChanged(object sender, EventArgs e)
        {
            SetDocumentPropertiesExtractModeSetting();
            UpdateDocumentPropertiesExtractModeControl();
        }

        /// <summary>
        /// None unticks the box and disables both radios but leaves their Checked state alone,
        /// which is what lets a later tick restore the earlier choice. Each write here that changes
        /// a state raises a handler that calls back into SetDocumentPropertiesExtractModeSetting
        /// and this method before the switch completes.
        /// </summary>
        private void UpdateDocumentPropertiesExtractModeControl()
        {
            switch (odfSettings.DocumentPropertiesExtractMode)
            {
                case DocumentPropertiesExtractMode.None:
                    this.checkBoxIncludeDocumentProperties.Checked = false;
                    this.radioButtonAllProperties.Enabled = false;
                    this.radioButtonStandardProperties.Enabled = false;
                    break;
                case DocumentPropertiesExtractMode.StandardProperties:
                    this.checkBoxIncludeDocumentProperties.Checked = true;
                    this.radioButtonStandardProperties.Checked = true;
                    this.radioButtonAllProperties.Checked = false;
                    this.radioButtonAllProperties.Enabled = true;
                    this.radioButtonStandardProperties.Enabled = true;
                    break;
                case DocumentPropertiesExtractMode.AllProperties:
                    this.checkBoxIncludeDocumentProperties.Checked = true;
                    this.radioButtonAllProperties.Checked = true;
                    this.radioButtonStandardProperties.Checked = false;
                    this.radioButtonAllProperties.Enabled = true;
                    this.radioButtonStandardProperties.Enabled = true;
                    break;
                // Any mode outside the three handled values throws, whether reached from the
                // Settings setter or from a handler.
                default:
                    throw new Exception("Unknown Document Properties Extract mode");

            }
        }

        /// <summary>
        /// Reads only the controls. An unticked box gives None whatever the radios show. A ticked
        /// box gives AllProperties when that radio is checked, and StandardProperties otherwise,
        /// even if neither radio is checked. Example: untick with All selected and the mode becomes
        /// None; tick again and All is still checked, so the mode returns to AllProperties.
        /// </summary>
        private void SetDocumentPropertiesExtractModeSetting()
        {
            if (checkBoxIncludeDocumentProperties.Checked)
            {
                if (this.radioButtonAllProperties.Checked)
                {
                    odfSettings.DocumentPropertiesExtractMode = DocumentPropertiesExtractMode.AllProperties;
                }
                else
                {
                    odfSettings.DocumentPropertiesExtractMode = DocumentPropertiesExtractMode.StandardProperties;
                }
            }
            else
            {
                odfSettings.DocumentPropertiesExtractMode = DocumentPropertiesExtractMode.None;
            }
        }

        #region IFileTypeSettingsAware Members

        public OdfSettings Settings
        {
            get
            {
                return odfSettings;
            }
            // Fills the controls at once, so a null value throws inside UpdateControl.
            set
            {
                odfSettings = value;
                UpdateControl();
            }
        }

        #endregion


    }
}
