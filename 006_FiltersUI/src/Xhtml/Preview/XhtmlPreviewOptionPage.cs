/*
 * Defines the XHTML preview page. A PreviewOptionsControl subclass reports itself as the XHTML
 * variant, and a generic filter page hosts that control and re-syncs it with UpdateUI after resets
 * and reloads.
 */
using Filters.UI.Common.Shared;
using Filters.UI.Common.Shared.Behaviors;
using Filters.UI.Xml2.Preview;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xhtml.Preview
{
    public class XhtmlPreviewOptionsControl : PreviewOptionsControl
    {
        /// <summary>
        /// Always true for this subclass, and overriding it is the only change this subclass makes
        /// to the shared preview control.
        /// </summary>
        protected override bool IsXhtmlSettingsPage
        {
            get
            {
                return true;
            }
        }
    }

    public class XhtmlPreviewOptionsPage : AbstractFilterSettingsPage<XhtmlPreviewOptionsControl, PreviewSettings>
    {
        public XhtmlPreviewOptionsPage()
        {
            Id = "Xhtml_2_PreviewSettings";
            Name = StringResources.PreviewSettingsPage_Name;
            HelpTopic = "Generic_XML_Preview_Options";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Runs after the base call, so the control shows the values that the reset just
            // produced.
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            // Same ordering as in ResetToDefaults: the reload comes first, then the control is
            // refreshed from it.
            Control.UpdateUI();
        }
    }
}
