/*
 * Settings page for XML whitespace handling that pairs WhitespaceNormalizationOptionsControl with
 * XmlWhitespaceHandlingSettings; after a base reset or refresh it calls UpdateUi so the control
 * shows the current settings, and it has no input check of its own.
 */
using System.Windows.Forms;

using Filters.UI.Common.Shared;

using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.WhitespaceNormalization
{
    public class WhitespaceNormalizationPage : AbstractFilterSettingsPage<WhitespaceNormalizationOptionsControl, XmlWhitespaceHandlingSettings>
    {
        public WhitespaceNormalizationPage()
        {
            Id = "Xml_2_WhitespaceNormalization";
            Name = StringResources.WhitespaceSettingsPage_Name;
            HelpTopic = "XML_Whitespace_handling";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUi();
        }

        /// <summary>
        /// Control state goes into the settings before base.Save runs, so the saved values are the
        /// edited ones.
        /// </summary>
        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUi();
        }
    }
}
