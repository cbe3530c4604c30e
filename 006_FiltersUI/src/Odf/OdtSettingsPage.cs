/*
 * Settings page pairing OdtSettingsControl with OdfSettings under the "OdtSettings" Id; after the
 * base class resets or refreshes, it calls UpdateControl so the controls show the current values.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Odf.Settings;

namespace Filters.UI.Odf
{
	public class OdtSettingsPage : AbstractFilterSettingsPage<OdtSettingsControl, OdfSettings>
	{
		public OdtSettingsPage()
		{
			this.Id = "OdtSettings";
			this.Name = StringResources.CommonSettingsPage_Name;
			this.HelpTopic = "Odt_filter_settings";
		}

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			this.Control.UpdateControl();
		}

		public override void Refresh()
		{
			base.Refresh();
			this.Control.UpdateControl();
		}		
	}
}
