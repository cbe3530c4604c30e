/*
 * Hosts the delimited-file options control as a settings page, with the id, title and help topic
 * set in the constructor. Reset and refresh reload the control after the base call. Save copies
 * the control values into the settings before the base call. Validation is delegated to the
 * control.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.GenericDelimited;

namespace Filters.UI.GenericDelimited
{
    public class GenericDelimitedBilingualFileTypeOptionsPage : AbstractFilterSettingsPage<GenericDelimitedBilingualFileTypeOptionsControl, GeneralSettings>
    {
        public GenericDelimitedBilingualFileTypeOptionsPage()
        {
            Id = "GenericDelimited_GeneralSettings";
            Name = StringResources.GenericDelimited_GeneralSettings_Description;
            HelpTopic = "Format_SDT_CSV";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.LoadSettings();
        }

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
            Control.LoadSettings();
        }
    }
}
