namespace Filters.UI.Subtitle
{
    using Filters.UI.Common.Shared;
    using Garletor.FileTypeSupport.Filters.Subtitles.Settings;  

    /// <summary>
    /// A settings page that hosts a <see cref="WriterOptionsControl"/>.
    /// </summary>
    public class WriterOptionsPage : AbstractFilterSettingsPage<WriterOptionsControl, SubtitlesWriterSettings>
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the WriterOptionsPage class.
        /// </summary>
        public WriterOptionsPage()
        {
            Id = "SubtitlesWriterSettings";
            Name = StringResources.WriterSettingsPage_Name;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Resets the settings to their defaults.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The control does not observe the base reset, so it must re-read the settings
            // afterwards to show the defaults.
            this.Control.UpdateUi();
        }

        /// <summary>
        /// Refreshes this settings page based on the settings.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Base refresh first, then the control re-reads the settings.
            this.Control.UpdateUi();
        }

        #endregion
    }
}
