/*
 * Settings page for whitespace handling that keeps its control and the page's settings in step.
 * After the base class resets or reloads the settings, the control is redrawn from them, and
 * before the base class saves, the control's state is copied into the settings.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace;

namespace Filters.UI.Html.Whitespace
{
    class WhitespaceHandlingsettingsPage : AbstractFilterSettingsPage<WhitespaceHandlingSettingsControl, WhitespaceHandlingSettings>
    {

        public WhitespaceHandlingsettingsPage()
        {
            Id = "WhitespaceHandlingSettings";
            Name = StringResources.WhitespaceSettingsPage_Name;
            HelpTopic = "HTML_Whitespace";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
		/// <summary>
		/// UpdateSettings must run before base.Save so the saved values reflect the current
		/// controls.
		/// </summary>
		public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }
    }
}
