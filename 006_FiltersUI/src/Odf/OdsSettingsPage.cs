/*
 * Registers OdsSettingsControl as a filter settings page with its id, the shared page name and a
 * help topic. After the base class resets or refreshes the settings, each override calls
 * UpdateControl so the panel, including the cell-direction radios, shows the current values.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Framework.Core;

namespace Filters.UI.Odf
{
    public class OdsSettingsPage : AbstractFilterSettingsPage<OdsSettingsControl, OdfSettings>
    {
        public OdsSettingsPage()
        {
            Id = "OdsSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "Ods_filter_settings";
        }

        #region IFileTypeSettingsPage Members

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }

        #endregion
    }
}
