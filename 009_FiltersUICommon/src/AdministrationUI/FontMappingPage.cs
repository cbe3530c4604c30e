/*
 * Settings page for font mapping rules, built on the generic filter settings page; after the base
 * resets or refreshes, it asks the font mapping control to update its display.
 */
using Filters.UI.Common.Shared;

using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Common.AdministrationUI
{
	public class FontMappingPage : AbstractFilterSettingsPage<FontMappingControl, FontMappingSettings>
	{
		public FontMappingPage()
		{
			Id = "FontMapping_Settings";
			Name = StringResources.FontMappingSettingsPage_Name;
			HelpTopic = "Font_Mapping";
		}

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			// Runs after the base call so the control shows the settings the base has just reset.
			Control.UpdateControl();
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateControl();
		}
	}
}
