/*
 * Binds an EmbeddedWriterSettings object to the shared writer options control. The Settings setter
 * stores the object and calls UpdateControl, and WriterSettings hands that same object to the base
 * class.
 */
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Html.Writer
{
    public class EmbeddedWriterOptionsControl : WriterOptionsControlBase, IFileTypeSettingsAware<EmbeddedWriterSettings>
    {
        private EmbeddedWriterSettings _embeddedWriterSettings;
        public EmbeddedWriterSettings Settings
        {
            get { return _embeddedWriterSettings; }
            set
            {
                _embeddedWriterSettings = value;
                // Called after the field is set, so WriterSettings already returns the new object
                // while UpdateControl runs.
                UpdateControl();
            }
        }

        protected override WriterSettings WriterSettings
        {
            get { return _embeddedWriterSettings; }
        }
    }
}
