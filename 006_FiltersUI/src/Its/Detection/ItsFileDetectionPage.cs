/*
 * Settings page that pairs the ITS detection control with ItsFileTypeDetectionSettings; the
 * constructor sets its identifier, display name and help topic key.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xml.Its.Settings;

namespace Filters.UI.Its.Detection
{
	public class ItsFileDetectionPage : AbstractFilterSettingsPage<ItsFileTypeDetectionControl, ItsFileTypeDetectionSettings>
	{
		public ItsFileDetectionPage()
			: base()
		{
			Id = "Its_2_FileTypeDetectionSettings";
			Name = StringResources.DetectionSettingsPage_Name;
			HelpTopic = "XML_File_Detection";
		}
	}
}
