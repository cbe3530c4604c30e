/*
 * Concrete writer options control that owns the WriterSettings object the base class reads and
 * writes through its abstract property. With a settings bundle it creates default settings, hands
 * the import control callbacks to clear or replace them, and can save to the bundle. The
 * parameterless constructor leaves the settings null until Settings is assigned.
 */
using System.Windows.Forms;
using Filters.UI.Html.Template;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Html.Writer
{
    public class WriterOptionsControl : WriterOptionsControlBase, IFileTypeDefinitionConfiguringControl, IFileTypeSettingsAware<WriterSettings>
    {
        private WriterSettings _writerSettings;
        private FileTypeDefinitionId _fileTypeDefinitionId;
        private readonly ISettingsBundle _settingsBundle;
        /// <summary>
        /// Read on every access, so replacing _writerSettings is seen by the base class at once.
        /// </summary>
        protected override WriterSettings WriterSettings => _writerSettings;

        public WriterOptionsControl(ISettingsBundle settingsBundle, ImportControl importControl) : this()
        {
            _settingsBundle = settingsBundle;

            _writerSettings = new WriterSettings();

            // Clearing creates a new default object and redraws; it always reports success.
            importControl.ClearWriterSettings = () =>
            {
                _writerSettings = new WriterSettings();
                UpdateControl();
                return true;
            };

            importControl.MapWriterSettings = settings =>
            {
                _writerSettings = settings;
                UpdateControl();
            };

            UpdateControl();
        }
        /// <summary>
        /// Only the base constructor runs here, so Settings must be assigned before UpdateControl
        /// or UpdateSettings is called.
        /// </summary>
        public WriterOptionsControl()
        { }

        /// <summary>
        /// Unlike the whitespace control, copies the UI into the settings before writing them.
        /// Needs FileTypeDefintionId set first; returns false when there is no bundle.
        /// </summary>
        public bool Save()
        {
            if (_settingsBundle != null)
            {
                UpdateSettings();
                WriterSettings.SaveToSettingsBundle(_settingsBundle,_fileTypeDefinitionId.Id);
                return true;
            }
            return false;
        }

        public WriterSettings Settings
        {
            get => _writerSettings;
            set
            {
                _writerSettings = value;
                UpdateControl();
            }
        }

        public FileTypeDefinitionId FileTypeDefintionId { set => _fileTypeDefinitionId = value; }
    }
}
