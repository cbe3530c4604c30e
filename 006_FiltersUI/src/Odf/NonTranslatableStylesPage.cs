/*
 * Hosts the non-translatable styles control as a settings page; after the base class resets or
 * refreshes the settings, UpdateControl reloads both style lists so that they match.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Odf.Settings;

namespace Filters.UI.Odf
{
    public class NonTranslatableStylesPage : AbstractFilterSettingsPage<NonTranslatableStyles, UserSettingsNonTranslatableStyles>
    {
        public NonTranslatableStylesPage()
        {
            Id = "Odf_Non_Translatable_Styles";
            Name = StringResources.NonTranslatableStylesPage_Name;
            HelpTopic = "Non_Translatable_Styles";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }
    }
}
