// Stand-in for an XML file type's validation settings: when documents are validated, how warnings count, and the
// schemas given by hand (master schemas and other schemas).
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class ValidationSettings : FileTypeSettingsBase
    {
        protected override string SettingIdPrefix => "Validation.";

        public bool ValidateDuringFileDetection { get; set; } = true;

        public bool TreatAllWarningsAsParseErrors { get; set; }

        public bool ReportWarningIfNoDTDOrSchemaFound { get; set; }

        public bool ManuallySpecifySchema { get; set; }

        public bool ValidateDuringTranslation { get; set; } = true;

        public bool ApplySchemaOverride { get; set; } = true;

        public ObservableList<DependencyFile> DependencyFiles { get; } = new ObservableList<DependencyFile>();
    }
}
