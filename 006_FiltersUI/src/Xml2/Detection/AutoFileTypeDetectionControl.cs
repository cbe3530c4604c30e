using Filters.UI.XmlShared.Controls;

namespace Filters.UI.Xml2.Detection
{
    /// <summary>
    /// Detection control of the file types that recognize their documents by themselves (generic XML, ITS): no rules to
    /// edit.
    /// </summary>
    public class AutoFileTypeDetectionControl : AutomaticSettingsControl
    {
        public AutoFileTypeDetectionControl()
            : base(StringResources.DetectionSettingsPage_Name, "Documents of this file type are detected automatically; no detection rules are needed.")
        {
        }
    }
}
