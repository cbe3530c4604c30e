/*
 * Hosts the whitespace control in a generic filter settings page and drives its explicit sync.
 * After a base reset or reload it pushes the settings into the buttons, and before saving it pulls
 * the buttons back into the settings.
 */
using Filters.UI.Common.Shared;
using Filters.UI.Common.Shared.Behaviors;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;

namespace Filters.UI.Xliff2
{
	public class WhitespaceSettingsPage : AbstractFilterSettingsPage<WhitespaceSettingsControl, WhitespaceSettings>
    {
        public WhitespaceSettingsPage()
        {
            Id = "Xliff2_WhitespaceSettings";
            Name = StringResources.WhitespaceSettingsPage_Name;
            HelpTopic = "XML_Whitespace_handling";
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

        public override void Save()
        {
            // Must run before base.Save. The control does not update the settings as the user
            // clicks, so without this call the choice on screen would not be saved.
            Control.UpdateSettings();
            base.Save();
        }
	}
}
