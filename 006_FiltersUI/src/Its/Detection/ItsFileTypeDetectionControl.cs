/*
 * Reuses the automatic XML file type detection control for ITS and adds only the settings property
 * that IFileTypeSettingsAware requires.
 */
using Filters.UI.Xml2.Detection;
using Garletor.FileTypeSupport.Filters.Xml.Its.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Its.Detection
{
	public partial class ItsFileTypeDetectionControl : AutoFileTypeDetectionControl, IFileTypeSettingsAware<ItsFileTypeDetectionSettings>
	{
		/// <summary>
		/// Auto-property, so nothing in this class reacts when it is assigned.
		/// </summary>
		public ItsFileTypeDetectionSettings Settings { get; set; }
	}
}
