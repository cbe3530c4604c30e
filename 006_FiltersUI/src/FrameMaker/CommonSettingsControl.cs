/*
 * Binds a common settings object to a panel of check boxes and two drop-down lists, copying values
 * into the controls in UpdateUI and back into the object in UpdateSettings. Assigning Settings is
 * the entry point: it stores the object and fills the controls at once. Two check boxes gate their
 * drop-down lists, and that enabled state is kept in step both when loading and through
 * CheckedChanged handlers. Paired helper methods translate between enum values and list positions,
 * so the order of the list items in the resources has to match their switch cases.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.FrameMaker;
using Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings;

namespace Filters.UI.FrameMaker
{
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        /// <summary>
        /// Object being edited; it is null until Settings is assigned, and both UpdateUI and
        /// UpdateSettings dereference it, so each needs an assignment first.
        /// </summary>
        private CommonSettings _settings;

        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies every setting onto its control; the Settings setter calls it, and so do the
        /// page's ResetToDefaults and Refresh after the object changes.
        /// </summary>
        public void UpdateUI()
        {
            cb_CompatibilityCheck.Checked = _settings.ProcessWithoutCompatibilityCheck;
            ckbCreateExcludeIndexMarkers.Checked = _settings.ConvertExcludeIndexMarkers;
            ckbCreateSegmentForEachIndex.Checked = _settings.ConvertIndexLevelEntrySegment;
            ckbConvertForcedLineBreakToInlineTag.Checked = _settings.ConvertLineBreaks;
            ckbProcessAutonumberFormats.Checked = _settings.ProcessAutonumberDefinitions;
            ckbProcessElementDefinitionFormats.Checked = _settings.ProcessElementDefinitions;
            ckbProcessElementAttributeValues.Checked = _settings.ProcessElementAttributeValues;
            ckbProcessFileInfo.Checked = _settings.ProcessFileInfo;
            ckbProcessConditionalText.Checked = _settings.ProcessHiddenConditionalText;
            ckbProcessMasterPage.Checked = _settings.ProcessMasterPages;
            ckbProcessReferenceFormats.Checked = _settings.ProcessReferenceFormats;
            ckbProcessReferencePage.Checked = _settings.ProcessReferencePages;
            ckbDisplaySpecialCharacterAsText.Checked = _settings.ProcessSpecialCharsAsText;
            ckbProcessSplFormatting.Checked = _settings.ProcessSpecialFormatting;
            ckbProcessExternalDoc.Checked = _settings.ProcessTextInsetContent;
            ckbProcessVariableFormats.Checked = _settings.ProcessVariables;
            ckbRemoveDiscHyphens.Checked = _settings.RemoveHyphens;
            ckProcessExternalXrefs.Checked = _settings.ProcessExternalXrefs;
            cmbReferencePage.SelectedIndex = GetIndexFromReferencePageType(_settings.ReferencePageType);
            cmbVariableFormat.SelectedIndex = GetIndexFromVariableType(_settings.VariableProcessType);
            // Set explicitly because assigning Checked raises CheckedChanged only when the value
            // actually changes, so a box that keeps its value would leave its list's enabled state
            // stale.
            cmbReferencePage.Enabled = ckbProcessReferencePage.Checked;
            cmbVariableFormat.Enabled = ckbProcessVariableFormats.Checked;
        }

        /// <summary>
        /// Reverse of UpdateUI, called from the page's Save; list selections are written even when
        /// their check box is off, so a disabled list still stores its selection.
        /// </summary>
        internal void UpdateSettings()
        {
            _settings.ProcessWithoutCompatibilityCheck = cb_CompatibilityCheck.Checked;
            _settings.ConvertExcludeIndexMarkers = ckbCreateExcludeIndexMarkers.Checked;
            _settings.ConvertIndexLevelEntrySegment = ckbCreateSegmentForEachIndex.Checked;
            _settings.ConvertLineBreaks = ckbConvertForcedLineBreakToInlineTag.Checked;
            _settings.ProcessAutonumberDefinitions = ckbProcessAutonumberFormats.Checked;
            _settings.ProcessElementDefinitions = ckbProcessElementDefinitionFormats.Checked;
            _settings.ProcessElementAttributeValues = ckbProcessElementAttributeValues.Checked;
            _settings.ProcessFileInfo = ckbProcessFileInfo.Checked;
            _settings.ProcessHiddenConditionalText = ckbProcessConditionalText.Checked;
            _settings.ProcessMasterPages = ckbProcessMasterPage.Checked;
            _settings.ProcessReferenceFormats = ckbProcessReferenceFormats.Checked;
            _settings.ProcessReferencePages = ckbProcessReferencePage.Checked;
            _settings.ProcessSpecialCharsAsText = ckbDisplaySpecialCharacterAsText.Checked;
            _settings.ProcessSpecialFormatting = ckbProcessSplFormatting.Checked;
            _settings.ProcessTextInsetContent = ckbProcessExternalDoc.Checked;
            _settings.ProcessVariables = ckbProcessVariableFormats.Checked;
            _settings.RemoveHyphens = ckbRemoveDiscHyphens.Checked;
            _settings.ProcessExternalXrefs = ckProcessExternalXrefs.Checked;
            _settings.ReferencePageType = GetReferencePageTypeFromIndex(cmbReferencePage.SelectedIndex);
            _settings.VariableProcessType = GetVariableTypeFromIndex(cmbVariableFormat.SelectedIndex);
        }

        /// <summary>
        /// Keeps the variable-format list usable only while its box is ticked, matching the step at
        /// the end of UpdateUI.
        /// </summary>
        private void ckbProcessVariableFormats_CheckedChanged(object sender, EventArgs e)
        {
            cmbVariableFormat.Enabled = ckbProcessVariableFormats.Checked;
        }

        private void ckbProcessReferencePage_CheckedChanged(object sender, EventArgs e)
        {
            cmbReferencePage.Enabled = ckbProcessReferencePage.Checked;
        }

        /// <summary>
        /// Any value outside the three cases falls back to index 0, the same position
        /// GetReferencePageTypeFromIndex reads as Title.
        /// </summary>
        private int GetIndexFromReferencePageType(ReferencePageType referencePageType)
        {
            switch (referencePageType)
            {
                case ReferencePageType.Title:
                    return 0;
                case ReferencePageType.Pagenumber:
                    return 1;
                case ReferencePageType.TitlePagenumber:
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected; that and any index above 2 become Title,
        /// so a save always stores one of the three types. Example: index 2 gives TitlePagenumber,
        /// which maps back to index 2 on the next load.
        /// </summary>
        private ReferencePageType GetReferencePageTypeFromIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return ReferencePageType.Title;
                case 1:
                    return ReferencePageType.Pagenumber;
                case 2:
                    return ReferencePageType.TitlePagenumber;
            }
            return ReferencePageType.Title;
        }

        /// <summary>
        /// Same fallback pattern with two positions: Source is 0, Target is 1, and anything else
        /// shows as 0.
        /// </summary>
        private int GetIndexFromVariableType(VariableType variableType)
        {
            switch (variableType)
            {
                case VariableType.Source:
                    return 0;
                case VariableType.Target:
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// Index -1 or any index above 1 saves as Source.
        /// </summary>
        private VariableType GetVariableTypeFromIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return VariableType.Source;
                case 1:
                    return VariableType.Target;
            }
            return VariableType.Source;
        }

        #region IFileTypeSettingsAware<CommonSettings> members

        /// <summary>
        /// Setting this replaces the edited object and repopulates all controls immediately; later
        /// UpdateSettings calls write into whichever object was assigned last.
        /// </summary>
        public CommonSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        #endregion
    }
}
