/*
 * Hosts the NonTranslatableStyles control as a settings page. Saving is left to the base class,
 * since the control writes each change into the settings itself.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Filters.UI.FrameMaker2
{
    public class NonTranslatableStylesPage : AbstractFilterSettingsPage<NonTranslatableStyles, NonTranslatableStylesSettings>
    {
        public NonTranslatableStylesPage()
        {
            Id = "BilingualFrameMakerNonTranslatableStylesSettings";
            Name = StringResources.NonTranslatableStylesPage_Name;
        }

        /// <summary>
        /// After the base class resets the settings, the control reloads its list from them.
        /// </summary>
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
