/*
 * Shared state passed between the export wizard's pages and its job. ExportTermsAction fills the
 * termbase path, name and suggested output path, the options page edits ExportDefinition and
 * Filter, and the job factory reads the name, termbase path and output path. Fields start
 * non-null, with Default and None as the option defaults.
 */
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data
{
    public class ExportTermsWizardData : ISharedWizardData
    {
        private string _outputFilePath = string.Empty;
        private string _exportDefinition = "Default";
        private string _filter = "None";

        private string _termbaseFilePath = string.Empty;
        private string _termbaseName = string.Empty;

        public string OutputFilePath
        {
            get => _outputFilePath;
            set => _outputFilePath = value;
        }

        public string ExportDefinition
        {
            get => _exportDefinition;
            set => _exportDefinition = value;
        }

        public string Filter
        {
            get => _filter;
            set => _filter = value;
        }

        public string TermbaseFilePath
        {
            get => _termbaseFilePath;
            set => _termbaseFilePath = value;
        }

        public string TermbaseName
        {
            get => _termbaseName;
            set => _termbaseName = value;
        }
    }
}
