/*
 * Exports a chosen set of concepts from a file-based termbase by resolving its terminology
 * provider and delegating to an exporter built from that provider. The termbase path is turned
 * into a provider URI, the shared provider manager supplies the provider, and the exporter factory
 * wraps it.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.TermbaseViewer;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
    internal class ConceptsExporter : IConceptsExporter
    {
        private readonly ISQLiteExporterFactory _exporterFactory;
        private readonly ITerminologyProviderManager _terminologyProviderManager;

        public ConceptsExporter(ISQLiteExporterFactory sQLiteExporterFactory, ITerminologyProviderManager terminologyProviderManager)
        {
            _exporterFactory = sQLiteExporterFactory;
            _terminologyProviderManager = terminologyProviderManager;
        }

        /// <summary>
        /// Exports the specified concepts of a termbase into an xml file
        /// </summary>
        /// <param name="termbaseFilePath">The original termbase file path</param>
        /// <param name="conceptIds">The concept ids used to obtain the data to export</param>
        /// <param name="isCancellationRequested">The job cancel request</param>
        public void Export(string termbaseFilePath, List<int> conceptIds, Func<bool> isCancellationRequested = null)
        {
            var uri = SQLiteFileBasedTerminologyProvider.GetTermbaseUri(termbaseFilePath);

            var termbaseProvider = _terminologyProviderManager.GetTerminologyProvider(uri);

            // Only a provider that also implements ITermbaseViewerTerminologyProvider can feed the
            // exporter; any other provider, or none, ends the export with an
            // InvalidOperationException.
            if (!(termbaseProvider is ITermbaseViewerTerminologyProvider viewerProvider))
            {
                throw new InvalidOperationException(StringResources.ExportTermsJobRequest_FailedToGetViewerProvider);
            }

            var exporter = _exporterFactory.CreateExporter(viewerProvider);
            // The cancellation callback is passed through untouched, so it is null when callers
            // omit it; ExportTermsJobRequest passes one that reads its job context's cancel flag.
            exporter.ExportConcepts(conceptIds, isCancellationRequested);
        }
    }
}
