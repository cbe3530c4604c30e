/*
 * Turns the import wizard's shared data into a job: one ImportTermsJobRequest per selected file,
 * all targeting model.TermbaseFilePath. Every request receives the same injected termbase,
 * importer factory and file services. The job name is built from the termbase file name.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;
using System.Globalization;
using System.IO;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportJobPage;

public class ImportTermsJobRequestFactory : IJobRequestFactory<ImportTermsWizardData>
{
    private readonly ISQLFileBasedTermbase _sQLFileBasedTermbase;
    private readonly ISQLiteImporterFactory _sQLiteImporterFactory;
    private readonly IFile _file;

    public ImportTermsJobRequestFactory(ISQLFileBasedTermbase sQLFileBasedTermbase, ISQLiteImporterFactory sQLiteImporterFactory, IFile file)
    {
        _sQLFileBasedTermbase = sQLFileBasedTermbase;
        _sQLiteImporterFactory = sQLiteImporterFactory;
        _file = file;
    }

    public (string JobName, IJobRequest[] JobRequests) CreateJob(ImportTermsWizardData model)
    {
        // The array is sized to the file count, so an empty selection gives a job with no
        // requests. Requests follow the list order; for example, [a.mtf, b.mtf] gives a.mtf first.
        var jobRequests = new IJobRequest[model.SelectedFiles.Count];

        for (int i = 0; i < model.SelectedFiles.Count; i++)
        {
            var mtfFilePath = model.SelectedFiles[i];
            jobRequests[i] = new ImportTermsJobRequest(_sQLFileBasedTermbase, _sQLiteImporterFactory, _file, model.TermbaseFilePath, mtfFilePath);
        }

        // The termbase name is taken without folder or extension, so "D:\terms\Legal.db" puts
        // "Legal" into the job-name format.
        var jobName = string.Format(CultureInfo.InvariantCulture, StringResources.ImportTermsJobName, Path.GetFileNameWithoutExtension(model.TermbaseFilePath));
        return (jobName, jobRequests);
    }
}
