/*
 * Imports one file into a file-based SQLite termbase as a single job step. The steps run in this
 * order: check that the file exists, open the termbase, read the whole file as text, build an
 * importer through the factory, then import with a cancellation callback. Progress is reported at
 * fixed percentages along the way. Any exception is rethrown as an InvalidOperationException
 * naming the file. The finally block closes the termbase whether the import succeeds, is cancelled
 * or fails.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;
using System;
using System.Globalization;
using System.IO;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportJobPage;

public class ImportTermsJobRequest : AbstractJobRequest
{
    /// <summary>
    /// Progress is reported in the order 0, 10, 20, 30, 40, then 90 and 100. Nothing is reported
    /// between 40 and 90 while the importer runs.
    /// </summary>
    private const int OpeningTermbaseProgress = 10;
    private const int ReadingContentProgress = 20;
    private const int CreatingImporterProgress = 30;
    private const int ImportingConceptsProgress = 40;
    private const int FinalizingImportProgress = 90;
    private const int ImportingComplete = 100;

    private readonly ISQLFileBasedTermbase _sQLFileBasedTermbase;
    private readonly ISQLiteImporterFactory _sQLiteImporterFactory;
    private readonly IFile _file;
    private readonly string _termbaseFilePath;
    private readonly string _mtfFilePath;

    public ImportTermsJobRequest(
        ISQLFileBasedTermbase sQLFileBasedTermbase,
        ISQLiteImporterFactory sQLiteImporterFactory,
        IFile file,
        string termbaseFilePath,
        string mtfFilePath) : base(StringResources.ImportTermsJobRequest_Name, true)
    {
        _sQLFileBasedTermbase = sQLFileBasedTermbase;
        _sQLiteImporterFactory = sQLiteImporterFactory;
        _file = file;
        _termbaseFilePath = termbaseFilePath;
        _mtfFilePath = mtfFilePath;
    }

    public override void Execute(IJobExecutionContext context)
    {
        try
        {
            // Only the bare file name appears in the progress, result and error messages.
            var fileName = Path.GetFileName(_mtfFilePath);
            context.ReportProgress(0, string.Format(CultureInfo.InvariantCulture, StringResources.ImportTermsJobRequest_Reading, fileName));

            // Check if file exists
            if (!_file.Exists(_mtfFilePath))
            {
                // This is thrown inside the try, so the catch below wraps it. The caller receives
                // an InvalidOperationException with this one as its inner exception.
                throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, StringResources.ImportTermsJobRequest_MtfFileNotFound, _mtfFilePath));
            }

            context.ReportProgress(OpeningTermbaseProgress, StringResources.ImportTermsJobRequest_OpeningTermbase);

            // Open the termbase
            bool opened = _sQLFileBasedTermbase.Open(_termbaseFilePath);
            // A false return from Open is turned into an exception. The finally block still calls
            // Close afterwards.
            if (!opened)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StringResources.ImportTermsJobRequest_FailedToOpenTermbase, _termbaseFilePath));
            }

            context.ReportProgress(ReadingContentProgress, StringResources.ImportTermsJobRequest_ReadingMtfContent);

            // Read the MTF file content  
            var mtfContent = _file.ReadAllText(_mtfFilePath);

            context.ReportProgress(CreatingImporterProgress, StringResources.ImportTermsJobRequest_CreatingImporter);

            // Create the SQLite importer using the factory
            var importer = _sQLiteImporterFactory.CreateImporter(_sQLFileBasedTermbase);

            context.ReportProgress(ImportingConceptsProgress, StringResources.ImportTermsJobRequest_ImportingConcepts);

            // Import the concepts from MTF content
            var importResult = importer.ImportConcepts(mtfContent, _mtfFilePath, () => context.CancelRequested);

            // Check if cancellation was requested during import
            if (context.CancelRequested)
            {
                context.ReportProgress(ImportingComplete, StringResources.ImportTermsJobRequest_ImportCancelled);
                return;
            }

            context.ReportProgress(FinalizingImportProgress, StringResources.ImportTermsJobRequest_Finalizing);

            // Report results
            var resultMessage = string.Format(CultureInfo.InvariantCulture, StringResources.ImportTermsJobRequest_ResultMessage, fileName, importResult.ImportedConcepts, importResult.FailedConcepts);
            
            context.ReportProgress(ImportingComplete, resultMessage);
            
            // Report failed concepts
            if (importResult.FailedConcepts > 0)
            {
                var warningMessage = string.Format(CultureInfo.InvariantCulture, StringResources.ImportTermsJobRequest_WarningMessage, importResult.FailedConcepts, fileName);
                context.ReportProgress(ImportingComplete, warningMessage ?? "");
            }
        }
        catch (Exception ex)
        {
            // The original message is embedded in the new one, so an error thrown above appears in
            // both the outer and the inner message.
            var errorMessage = string.Format(CultureInfo.InvariantCulture, StringResources.ImportTermsJobRequest_FailedToImport, Path.GetFileName(_mtfFilePath), ex.Message);
            throw new InvalidOperationException(errorMessage, ex);
        }
        finally
        {
            // Always close the termbase
            _sQLFileBasedTermbase?.Close();
        }
    }
}
