/*
 * Turns completed export wizard data into a named job containing one ExportTermsJobRequest. The
 * job name is the localized template filled with the termbase name, and the request gets the
 * termbase and output paths from the model.
 */
using System.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
    public class ExportTermsJobRequestFactory : IJobRequestFactory<ExportTermsWizardData>
    {
        private readonly ITermbaseConceptsReader _termbaseConceptsReader;
        private readonly ISQLiteExporterFactory _sQLiteExporterFactory;
        private readonly IExportFileRelocator _exportFileRelocator;

        public ExportTermsJobRequestFactory(
            ITermbaseConceptsReader termbaseConceptsReader,
            ISQLiteExporterFactory sQLiteExporterFactory,
            IExportFileRelocator exportFileRelocator)
        {
            _termbaseConceptsReader = termbaseConceptsReader;
            _sQLiteExporterFactory = sQLiteExporterFactory;
            _exportFileRelocator = exportFileRelocator;
        }

        public (string JobName, IJobRequest[] JobRequests) CreateJob(ExportTermsWizardData model)
        {
            var jobName = string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobName, model.TermbaseName);
            // A new ConceptsExporter is built per job from the injected exporter factory and the
            // shared TerminologyProviderManager instance. The reader and relocator instances are
            // reused across every job this factory creates.
            var conceptsExporter = new ConceptsExporter(_sQLiteExporterFactory, TerminologyProviderManager.Instance);
            var exportTermsJobRequest = new ExportTermsJobRequest(_termbaseConceptsReader, conceptsExporter, _exportFileRelocator, model.TermbaseFilePath, model.OutputFilePath);

            var jobRequests = new IJobRequest[]
            {
                exportTermsJobRequest
            };

            // Returned as a tuple so the caller gets both the display name and the request list
            // together.
            return (jobName, jobRequests);
        }
    }
}
