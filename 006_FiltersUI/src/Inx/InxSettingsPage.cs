/*
 * Registers the INX settings page under the id "InxSettings" with its help topic, using the base
 * class to pair InxSettingsControl with UserSettings. After the base class resets or refreshes the
 * settings, the page calls UpdateControl so the controls show the new values.
 */
using System.Windows.Forms;
using Filters.UI.Common.Shared;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Inx
{
    class InxSettingsPage : AbstractFilterSettingsPage<InxSettingsControl, UserSettings>
    {
        public InxSettingsPage()
        {
            Id = "InxSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "Inx_filter_settings";
        }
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
    }
}
