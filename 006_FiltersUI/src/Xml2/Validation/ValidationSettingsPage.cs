/*
 * Settings page that pairs the XML validation control with its ValidationSettings: each page
 * operation calls the base page's version and then or first the control's matching method, and
 * ValidateInput is decided by the control alone.
 */
using System.Windows.Forms;

using Filters.UI.Common.Shared;

using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Validation
{
    public class ValidationSettingsPage : AbstractFilterSettingsPage<ValidationUserControl, ValidationSettings>
    {
        public ValidationSettingsPage()
        {
            Id = "Xml_2_ValidationSettings";
            Name = StringResources.Xml_2_ValidationSettings_Name;
            HelpTopic = "XML_validation";
        }

        /// <summary>
        /// The base reset runs first, so UpdateUI then shows the reset values.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// <summary>
        /// Control values are copied into the settings before base.Save, so the save works on the
        /// edited values.
        /// </summary>
        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

        public override bool ValidateInput()
        {
            return Control.ValidateInput();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
