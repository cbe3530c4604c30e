/*
 * Settings page for the HTML writer options, marked with FileTypeSettingsPage. After the base
 * reset or refresh it redraws the control from the settings, and on save it copies the control's
 * state into the settings before the base class saves them.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Html.Writer
{
    [FileTypeSettingsPage]
    public class WriterOptionsPage : AbstractFilterSettingsPage<WriterOptionsControl, WriterSettings>
    {
        public WriterOptionsPage()
        {
            Id = "WriterSettings";
            Name = StringResources.WriterSettingsPage_Name;
            HelpTopic = "HTML_Writer";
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
        /// <summary>
        /// The control must write its choices into the settings before base.Save persists them.
        /// </summary>
        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

    }
}
