/*
 * Background job that exports every concept of one termbase and relocates the result, reporting
 * progress at fixed percentages. It reads the concept count and IDs, and stops early at 100
 * percent for an empty termbase. It then runs the exporter with a callback on the context's cancel
 * flag and stops at 100 percent again if cancelled. Otherwise it reports 50 and 75 percent and has
 * the relocator move the file. Any exception is rethrown as an InvalidOperationException whose
 * message wraps the original message and whose inner exception is the original.
 */
using System;
using System.Globalization;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Garletor.TranslationStudio.Terminology.TermbaseViewer;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
    public class ExportTermsJobRequest : AbstractJobRequest
    {
        /// <summary>
        /// Divisor for each size step in FormatFileSize, so units are binary multiples.
        /// </summary>
        private const int UnitSize = 1024;
        private const int GettingConceptCountStep = 25;
        private const int ExportingConceptsStep = 50;
        private const int MovingExportFileStep = 75;
        private const int ExportComplete = 100;

        private readonly ITermbaseConceptsReader _termbaseConceptsReader;
        private readonly IConceptsExporter _conceptsExporter;
        private readonly IExportFileRelocator _exportFileRelocator;

        private readonly string _termbaseFilePath;
        private readonly string _outputFilePath;

        public ExportTermsJobRequest(
            ITermbaseConceptsReader termbaseConceptsReader,
            IConceptsExporter conceptsExporter,
            IExportFileRelocator exportFileRelocator,
            string termbaseFilePath,
            string outputFilePath)
            : base(StringResources.ExportTermsJobRequest_Name, true)
        {
            _termbaseConceptsReader = termbaseConceptsReader;
            _conceptsExporter = conceptsExporter;
            _exportFileRelocator = exportFileRelocator;

            _termbaseFilePath = termbaseFilePath;
            _outputFilePath = outputFilePath;
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(_termbaseFilePath);

                context.ReportProgress(0, string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobRequest_Exporting, fileNameWithoutExtension));

                context.ReportProgress(GettingConceptCountStep, StringResources.ExportTermsJobRequest_GettingConceptCount);

                // The count comes from the termbase's entry count, not from the length of the ID
                // list.
                var entriesData = _termbaseConceptsReader.ReadConcepts(_termbaseFilePath);
                int totalEntries = entriesData.Item1;
                var conceptIds = entriesData.Item2;
                if (totalEntries == 0)
                {
                    context.ReportProgress(ExportComplete, StringResources.ExportTermsJobRequest_TermbaseEmpty);
                    return;
                }

                // Cancellation is observed through this callback and the check after it;
                // relocation is skipped once cancelled.
                _conceptsExporter.Export(_termbaseFilePath, conceptIds, () => context.CancelRequested);

                if (context.CancelRequested)
                {
                    context.ReportProgress(ExportComplete, StringResources.ExportTermsJobRequest_ExportCancelled);
                    return;
                }

                // Both steps are reported after the export returns, so progress sits at 25 percent
                // while the export runs.
                context.ReportProgress(ExportingConceptsStep, StringResources.ExportTermsJobRequest_ExportingConcepts);
                context.ReportProgress(MovingExportFileStep, StringResources.ExportTermsJobRequest_MovingExportFile);

                var fileSize = _exportFileRelocator.Relocate(_termbaseFilePath, _outputFilePath);
                var fileSizeText = FormatFileSize(fileSize);
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    StringResources.ExportTermsJobRequest_ExportCompleted,
                    totalEntries,
                    Path.GetFileName(_outputFilePath),
                    fileSizeText);
                context.ReportProgress(ExportComplete, message);
            }
            catch (Exception ex)
            {
                var exception = string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobRequest_FailedToExport, ex.Message);
                throw new InvalidOperationException(exception, ex);
            }
        }

        private static string FormatFileSize(long bytes)
        {
            // Divides by 1024 until the size is below 1024 or the unit is GB. For example, 1536
            // gives 1.5 KB, 5000000 gives 4.77 MB, 500 gives 500 B, and sizes past GB stay in GB.
            string[] suffixes = { "B", "KB", "MB", "GB" };
            double size = bytes;
            int suffixIndex = 0;
            while (size >= UnitSize && suffixIndex < suffixes.Length - 1)
            {
                suffixIndex++;
                size /= UnitSize;
            }

            // Invariant culture keeps a dot separator, and the pattern drops trailing zeros, so
            // 2048 gives 2 KB.
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1}", size, suffixes[suffixIndex]);
        }
    }
}
