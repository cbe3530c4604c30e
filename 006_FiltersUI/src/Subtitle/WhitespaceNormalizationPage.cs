namespace Filters.UI.Subtitle
{
    using Filters.UI.Common.Shared;
    using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
    using Garletor.FileTypeSupport.Framework;

    /// <summary>
    /// A settings page that hosts a <see cref="WhitespaceNormalizationOptionsControl"/>.
    /// </summary>
    public class WhitespaceNormalizationPage : AbstractFilterSettingsPage<WhitespaceNormalizationOptionsControl, SubtitlesWhitespaceSettings>
    {
        #region Variables

        /// <summary>
        /// Guards the one-time setup in GetControl; later calls return the cached _control.
        /// </summary>
        private bool _settingsAlreadyApplied;
        private WhitespaceNormalizationOptionsControl _control;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the WhitespaceNormalizationPage class.
        /// </summary>
        public WhitespaceNormalizationPage()
        {
            Id = "SubtitlesWhitespaceNormalization";
            Name = StringResources.WhitespaceSettingsPage_Name;
            HelpTopic = "SubtitlesWhitespace_handling";
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Resets the settings to their defaults.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Re-reads the reset values into the radio buttons. They reach the settings again only
            // through UpdateSettings on Save.
            this.Control.UpdateUi();
        }

        /// <summary>
        /// Gets the user control, assigning its file type definition id on the first request.
        /// </summary>
        public override object GetControl()
        {
            // Apply the settings only when they are requested for the first time
            if (!_settingsAlreadyApplied)
            {
                // base.GetControl is called only on the first request; later calls reuse this
                // instance.
                _control = base.GetControl() as WhitespaceNormalizationOptionsControl;
                _control.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeConfigurationId);
                _settingsAlreadyApplied = true;
            }

            return _control;
        }

        /// <summary>
        /// Without this override, a selection changed after the last UpdateUi would be lost,
        /// because the control writes WhitespaceSetting only in UpdateSettings.
        /// </summary>
        public override void Save()
        {
            // Make sure that the settings are updated with the latest values
            // from the UI before saving and closing the window.  
            this.Control.UpdateSettings();
            base.Save();
        }

        /// <summary>
        /// Refreshes this settings page based on the settings.
        /// </summary>
        public override void Refresh()
        {
            // Base refresh first, then the control re-reads the settings.
            base.Refresh();
            this.Control.UpdateUi();
        }

        #endregion
    }
}
