namespace Filters.UI.Subtitle
{
    using Filters.UI.Common.Shared;
    using Garletor.FileTypeSupport.Filters.Subtitles.Settings;  

    /// <summary>
    /// A settings page that hosts a <see cref="CommonSettingsControl"/>.
    /// </summary>
    public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the CommonSettingsPage class.
        /// </summary>
        public CommonSettingsPage()
        {
            Id = "SubtitlesCommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Resets the settings to their defaults.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The control does not observe changes made by the base reset, so it must re-read the
            // settings after base.ResetToDefaults.
            this.Control.UpdateUi();
        }

        /// <summary>
        /// Refreshes this settings page based on the settings.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Same as ResetToDefaults: re-read after the base refresh so the UI shows the
            // refreshed values.
            this.Control.UpdateUi();
        }

        #endregion        
    }
}
