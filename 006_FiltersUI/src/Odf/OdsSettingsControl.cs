/*
 * Binds an OdfSettings object to this panel's controls in both directions. Assigning Settings
 * stores the object and calls UpdateControl to fill every control, and each CheckedChanged handler
 * from InitializeComponent writes its control's state back. Document-properties mode spans a check
 * box and two radio buttons, so their handlers derive the mode from all three and then redraw
 * them. Cell reading direction spans four radio buttons sharing one handler, and
 * processCellReadingEvents keeps the writes made while redrawing them from looping back into that
 * handler. Settings must be assigned before UpdateControl or any handler runs.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Settings;

namespace Filters.UI.Odf
{
    public partial class OdsSettingsControl : UserControl, IFileTypeSettingsAware<OdfSettings>
    {
        private OdfSettings odfSettings;

        /// <summary>
        /// Cleared while UpdateCellReadingDirection writes the radio buttons, so those Checked
        /// writes do not re-enter OnCellReadingDirectionChanged. It starts true so the first change
        /// is processed.
        /// </summary>
        private bool processCellReadingEvents = true;

        public OdsSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For the four single boxes, any handler raised by these writes stores back the value just
        /// read. Cell direction is redrawn last, under its own event guard.
        /// </summary>
        public void UpdateControl()
        {
            this.checkBoxExtractHyperlinkLocations.Checked = odfSettings.ExtractHyperlinkLocations;
            this.checkBoxExtractObjectNames.Checked = odfSettings.ExtractObjectNames;
            // A ticked box means SkipSpecialFormatting is false; the handler wired to this box
            // inverts the same way.
            this.checkBoxProcessSpecialFormatting.Checked = !odfSettings.SkipSpecialFormatting;
            checkBoxExtractEmbeddedDrawings.Checked = odfSettings.ExtractEmbeddedDrawings;
            UpdateDocumentPropertiesExtractModeControl();
            UpdateCellReadingDirection();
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
        /// Unticking gives None and disables the radios. Ticking again derives the mode from the
        /// radio selection, which was kept while the box was unticked.
        /// </summary>
        private void checkBoxIncludeDocumentProperties_CheckedChanged(object sender, EventArgs e)
        {
            SetDocumentPropertiesExtractModeSetting();
            UpdateDocumentPropertiesExtractModeControl();
        }

        /// <summary>
        /// Wired in InitializeComponent to checkBoxProcessSpecialFormatting.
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
        /// None unticks the box and disables both radios without clearing their selection, so
        /// re-ticking restores it. Writes here can raise handlers that re-enter this method before
        /// the switch ends.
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
                // Any mode outside the three handled values throws here.
                default:
                    throw new Exception("Unknown Document Properties Extract mode");

            }
        }

        /// <summary>
        /// Example: box ticked and radioButtonAllProperties checked gives AllProperties. Box ticked
        /// with neither radio checked gives StandardProperties. Box unticked gives None regardless
        /// of the radios.
        /// </summary>
        private void SetDocumentPropertiesExtractModeSetting()
        {
            if(checkBoxIncludeDocumentProperties.Checked)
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

        /// <summary>
        /// All four direction radio buttons are wired to this one handler.
        /// </summary>
        private void radioButtonCellReadingDirection_CheckedChanged(object sender, EventArgs e)
        {
            OnCellReadingDirectionChanged();
        }

        /// <summary>
        /// Runs Set then Update with the flag cleared, so the Checked writes in
        /// UpdateCellReadingDirection return early here instead of recursing.
        /// </summary>
        private void OnCellReadingDirectionChanged()
        {
            if (!processCellReadingEvents)
            {
                return;
            }

            processCellReadingEvents = false;

            SetCellReadingDirection();
            UpdateCellReadingDirection();

            processCellReadingEvents = true;
        }

        private void UpdateCellReadingDirection()
        {
            // Restoring the saved value, rather than setting true, leaves the flag cleared when
            // called from OnCellReadingDirectionChanged, which resets it itself. When called from
            // UpdateControl, it restores true.
            bool previousProcessCellReadingEvents = processCellReadingEvents;
            processCellReadingEvents = false;
            // Each radio is ticked only when its direction equals the setting, so a value matching
            // none of the four leaves every radio unticked.
            this.radioButtonTopLeftToBottomRightByColumn.Checked = CellReadingDirections.TopLeftToBottomRightByColumn == this.odfSettings.CellReadingDirection;
            this.radioButtonTopLeftToBottomRightByRow.Checked = this.odfSettings.CellReadingDirection == CellReadingDirections.TopLeftToBottomRightByRow;
            this.radioButtonTopRightToBottomLeftByColumn.Checked = CellReadingDirections.TopRightToBottomLeftByColumn == this.odfSettings.CellReadingDirection;
            this.radioButtonTopRightToBottomLeftByRow.Checked = CellReadingDirections.TopRightToBottomLeftByRow == this.odfSettings.CellReadingDirection;
            processCellReadingEvents = previousProcessCellReadingEvents;
        }

        private void SetCellReadingDirection()
        {
            // Starting from TopLeftToBottomRightByRow means that radio needs no check of its own,
            // and the same value results when no radio is checked. The checks run in order and a
            // later match overwrites an earlier one: with both TopRightToBottomLeft radios ticked,
            // the result is ByColumn.
            CellReadingDirections direction = CellReadingDirections.TopLeftToBottomRightByRow;

            if (this.radioButtonTopLeftToBottomRightByColumn.Checked)
            {
                direction = CellReadingDirections.TopLeftToBottomRightByColumn;
            }
            if (this.radioButtonTopRightToBottomLeftByRow.Checked)
            {
                direction = CellReadingDirections.TopRightToBottomLeftByRow;
            }
            if (this.radioButtonTopRightToBottomLeftByColumn.Checked)
            {
                direction = CellReadingDirections.TopRightToBottomLeftByColumn;
            }

            this.odfSettings.CellReadingDirection = direction;
        }

        #region IFileTypeSettingsAware Members

        public OdfSettings Settings
        {
            get
            {
                return odfSettings;
            }
            set
            {
                // A null value throws inside UpdateControl, which reads every setting.
                odfSettings = value;
                UpdateControl();
            }
        }

        #endregion
    }
}
