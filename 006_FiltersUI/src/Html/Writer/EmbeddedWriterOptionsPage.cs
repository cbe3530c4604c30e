/*
 * Settings page for the embedded writer options, identified by its Id and help topic. After the
 * base reset or refresh the control is redrawn from the settings, and on save the control's state
 * is copied into the settings before the base class saves them.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;

namespace Filters.UI.Html.Writer
{
    public class EmbeddedWriterOptionsPage : AbstractFilterSettingsPage<EmbeddedWriterOptionsControl, EmbeddedWriterSettings>
    {
        public EmbeddedWriterOptionsPage()
        {
            Id = "EmbeddedWriterSettings";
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
        /// Copying control state first means the base save sees the user's latest choices.
        /// </summary>
        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }
    }
}
