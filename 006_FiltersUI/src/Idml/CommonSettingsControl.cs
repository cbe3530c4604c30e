/*
 * Keeps a CommonSettings object and the check boxes and two drop-down lists built in
 * InitializeComponent in step, in both directions. Assigning Settings pushes every value into the
 * controls through UpdateControl. Each control's change handler then writes its new state straight
 * back into that same object, so an edit lands in the settings at once, with no separate save
 * step. Both drop-downs hold ComboMultipleSelection items added in None, Limited, Full order, and
 * GetMultiSelectionPropertyIndex relies on that order to turn an enum value into a list position.
 */
using Garletor.FileTypeSupport.Filters.Idml;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System;
using System.Windows.Forms;

namespace Filters.UI.Idml
{
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        #region Private Members

        /// <summary>
        /// Settings object that the handlers edit in place; it must be assigned before any control
        /// change event fires, because every handler dereferences it.
        /// </summary>
        private CommonSettings _settings;

        #endregion
        public CommonSettingsControl()
        {
            // Must run before LoadItems, because LoadItems switches on each combo box's Name,
            // which InitializeComponent sets.
            InitializeComponent();
            LoadItems(cbl_HyperlinkExtractionType.Name);
            LoadItems(cbl_FileInfo.Name);
        }

        public CommonSettings Settings
        {
            get
            {
                return _settings;
            }
            // Storing the value and refreshing at once means the controls always show the object
            // most recently assigned.
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Copies each setting into its control and needs Settings to have been assigned first.
        /// Setting Checked or SelectedIndex raises the handlers below, which write the same value
        /// back, so this round trip leaves _settings unchanged.
        /// </summary>
        public void UpdateControl()
        {
            cb_CompatibilityCheck.Checked = _settings.ProcessWithoutCompatibilityCheck;
            cb_HiddenLayers.Checked = _settings.DisplayHiddenAndLockedLayerContent;
            cb_CrossReference.Checked = _settings.ExtractCrossReferenceFormat;
            cb_ExtractMasterPages.Checked = _settings.ExtractMasterPages;
            cb_HiddenContional.Checked = _settings.DisplayHiddenConditionalText;
            cb_DiscretionaryHyphen.Checked = _settings.ProcessDiscretionaryHyphen;
            cb_DiscretionaryLineBreak.Checked = _settings.DisplayDiscretionaryLineBreak;
            cb_Skiptrackingkerning.Checked = _settings.SkipTrackingKerningInformation;
            // Example: ExtractExternalHyperlinks = Limited gives index 1, the
            // ExtractCommonTypeHyperlinks item, and the SelectedIndexChanged handler then writes
            // Limited back.
            cbl_HyperlinkExtractionType.SelectedIndex = GetMultiSelectionPropertyIndex(_settings.ExtractExternalHyperlinks);
            cbl_FileInfo.SelectedIndex = GetMultiSelectionPropertyIndex(_settings.ProcessFileInfo);
            cb_FootnoteOptions.Checked = _settings.DisplayFootnoteOption;
            cb_TrackingChanges.Checked = _settings.TrackingChanges;
            cb_ExtractAltText.Checked = _settings.ExtractAlternativeText;
            cb_RetainStudioComments.Checked = _settings.RetainStudioCommentsInTarget;
            cb_extractNumberFormatting.Checked = _settings.ExtractNumberFormatting;
        }

        /// <summary>
        /// Adds three choices in None, Limited, Full order, which must match the indexes that
        /// GetMultiSelectionPropertyIndex returns. A name that matches neither case adds nothing,
        /// and calling it twice for the same list appends a second set.
        /// </summary>
        private void LoadItems(string type)
        {
            switch (type)
            {
                case "cbl_HyperlinkExtractionType":
                    cbl_HyperlinkExtractionType.Items.Add(new ComboMultipleSelection(MultiSelect.None, StringResources.DoNotExtractHyperlinks));
                    cbl_HyperlinkExtractionType.Items.Add(new ComboMultipleSelection(MultiSelect.Limited, StringResources.ExtractCommonTypeHyperlinks));
                    cbl_HyperlinkExtractionType.Items.Add(new ComboMultipleSelection(MultiSelect.Full, StringResources.ExtractAllHyperlinks));
                    break;
                case "cbl_FileInfo":
                    cbl_FileInfo.Items.Add(new ComboMultipleSelection(MultiSelect.None, StringResources.DoNotExtractFileInformation));
                    cbl_FileInfo.Items.Add(new ComboMultipleSelection(MultiSelect.Limited, StringResources.ExtractFileDescriptionOnly));
                    cbl_FileInfo.Items.Add(new ComboMultipleSelection(MultiSelect.Full, StringResources.ExtractAllIinformation));
                    break;
            }
        }

        /// <summary>
        /// Each CheckedChanged handler copies its box's new state directly into the matching
        /// settings property.
        /// </summary>
        private void cb_CompatibilityCheck_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessWithoutCompatibilityCheck = cb_CompatibilityCheck.Checked;
        }

        private void cb_HiddenLayers_CheckedChanged(object sender, EventArgs e)
        {
            _settings.DisplayHiddenAndLockedLayerContent = cb_HiddenLayers.Checked;
        }

        private void cb_CrossReference_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractCrossReferenceFormat = cb_CrossReference.Checked;
        }

        private void cb_ExtractMasterPages_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractMasterPages = cb_ExtractMasterPages.Checked;
        }

        private void cb_HiddenContional_CheckedChanged(object sender, EventArgs e)
        {
            _settings.DisplayHiddenConditionalText = cb_HiddenContional.Checked;
        }

        private void cb_DiscretionaryHyphen_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessDiscretionaryHyphen = cb_DiscretionaryHyphen.Checked;
        }

        private void cb_DiscretionaryLineBreak_CheckedChanged(object sender, EventArgs e)
        {
            _settings.DisplayDiscretionaryLineBreak = cb_DiscretionaryLineBreak.Checked;
        }

        private void cb_Skiptrackingkerning_CheckedChanged(object sender, EventArgs e)
        {
            _settings.SkipTrackingKerningInformation = cb_Skiptrackingkerning.Checked;
        }

        /// <summary>
        /// The cast relies on the list holding only the ComboMultipleSelection items that LoadItems
        /// adds. InternalValue is the MultiSelect choice stored in the settings.
        /// </summary>
        private void cbl_HyperlinkExtractionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings.ExtractExternalHyperlinks = ((ComboMultipleSelection)cbl_HyperlinkExtractionType.SelectedItem).InternalValue;
        }

        private void cb_FootnoteOptions_CheckedChanged(object sender, EventArgs e)
        {
            _settings.DisplayFootnoteOption = cb_FootnoteOptions.Checked;
        }

        private void cb_TrackingChanges_CheckedChanged(object sender, EventArgs e)
        {
            _settings.TrackingChanges = cb_TrackingChanges.Checked;
        }

        /// <summary>
        /// Same pattern as the hyperlink list. Example: choosing the ExtractFileDescriptionOnly
        /// item stores Limited in ProcessFileInfo.
        /// </summary>
        private void cbl_FileInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings.ProcessFileInfo = ((ComboMultipleSelection)cbl_FileInfo.SelectedItem).InternalValue;
        }

        private void cb_ExtractAltText_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractAlternativeText = cb_ExtractAltText.Checked;
        }

        private void cb_RetainStudioComments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.RetainStudioCommentsInTarget = cb_RetainStudioComments.Checked;
        }
        /// <summary>
        /// Last of the check-box handlers, bound to the box placed in row 13 of the layout.
        /// </summary>
        private void cb_extractNumberFormatting_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractNumberFormatting = cb_extractNumberFormatting.Checked;
        }

        /// <summary>
        /// Maps a MultiSelect value to its list position: None is 0, Limited is 1, Full is 2. Any
        /// other value falls to the default branch and keeps 0, which selects the None item.
        /// </summary>
        private int GetMultiSelectionPropertyIndex(MultiSelect value)
        {
            int propertyValue = 0;
            switch (value)
            {
                case MultiSelect.None:
                    propertyValue = 0;
                    break;
                case MultiSelect.Limited:
                    propertyValue = 1;
                    break;
                case MultiSelect.Full:
                    propertyValue = 2;
                    break;
                default:
                    break;
            }
            return propertyValue;
        }
    }
}
