/*
 * Settings page that hosts PreviewOptionsControl for PreviewSettings; after the base class resets
 * or refreshes the settings, it has the control rebuild its grid and transform box from them.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Preview
{
	/// <summary>
	/// Provides user interface for the filter preview.
	/// </summary>
	public class PreviewOptionsPage : AbstractFilterSettingsPage<PreviewOptionsControl,PreviewSettings>
	{
		public PreviewOptionsPage()
		{
			Id = "Xml_2_PreviewSettings";
			
			Name = StringResources.PreviewSettingsPage_Name;
			HelpTopic = "Generic_XML_Preview_Options";
			
		}
		public override void ResetToDefaults()
		{
			base.ResetToDefaults();

			Control.UpdateUI();
		}
		public override void Refresh()
		{
			base.Refresh();

			Control.UpdateUI();
		}
	}
}
