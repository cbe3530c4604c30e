/*
 * Settings page that hosts the NonTranslatableStyles control under a fixed Id and help topic, and
 * refills its lists after a reset or refresh.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings;


namespace Filters.UI.FrameMaker
{
    public class NonTranslatableStylesPage : AbstractFilterSettingsPage<NonTranslatableStyles, UserSettingsNonTranslatableStyles>
    {
        public NonTranslatableStylesPage()
        {
            Id = "FrameMaker_Non_Translatable_Styles";
            Name = StringResources.NonTranslatableStylesPage_Name;
            HelpTopic = "FrameMaker_Settings";
        }

        public override void ResetToDefaults()
        {
            // The base reset runs first so UpdateControl reads the already-reset settings.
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
