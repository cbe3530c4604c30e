/*
 * A settings page hosting NamespaceMappingControl that writes the control's rows into the settings
 * only while the page has been shown. GetControl refreshes the control and marks the page active.
 * Save copies the rows only when the page is active. OnDeactivate saves and then clears the flag,
 * so a later Save without showing the page again does nothing.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.NamespaceMapping
{
    public class NamespaceMappingPage : AbstractFilterSettingsPage<NamespaceMappingControl, XmlNamespaceSettings>
    {
        private bool _activated;

        public NamespaceMappingPage()
        {
            Id = "Xml_2_NamespaceMapping";
            Name = StringResources.WizardCreateNew_NamespaceMappingName;

            HelpTopic = "TRNamespaces";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Redraws the control from the settings the base has just reset.
            Control.UpdateUI();
        }

        public override object GetControl()
        {
            var control = base.GetControl() as NamespaceMappingControl;
            // Refresh is called before the flag is set, so the control shows the current settings
            // before any Save can write them back.
            Refresh();
            _activated = true;
            return control;
        }

        public override void Save()
        {
            if (_activated)
            {
                Control.UpdateSettings();
                base.Save();
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }

        public override void OnDeactivate()
        {
            Save();
            base.OnDeactivate();
            // The flag is cleared after saving, so the rows are not written again until GetControl
            // runs once more.
            _activated = false;
        }

        public override bool ValidateInput()
        {
            return Control.ValidateInput();
        }
    }

}
