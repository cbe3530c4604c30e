using System;
using System.Globalization;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    /// <summary>
    /// One migration job per wizard run: part 010's program (MultiTermExporter.exe beside the
    /// studio) converts the chosen termbase into the chosen folder.
    /// </summary>
    internal class MigrateTermbaseJobRequestFactory : IJobRequestFactory<TermbaseMigrationWizardData>
    {
        public const string ExporterFileName = "MultiTermExporter.exe";

        public string ExporterPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExporterFileName);

        public (string JobName, IJobRequest[] JobRequests) CreateJob(TermbaseMigrationWizardData model)
        {
            var jobName = string.Format(CultureInfo.InvariantCulture, StringResources.MigrateTermbaseJob_Name, Path.GetFileNameWithoutExtension(model.SelectedTermbasePath));
            var request = new MigrateTermbaseJobRequest(ExporterPath, model.SelectedTermbasePath, model.TargetDirectory, TimeSpan.FromMinutes(model.TimeoutMinutes));
            return (jobName, new IJobRequest[] { request });
        }
    }
}
