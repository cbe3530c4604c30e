// Stand-in for the studio platform's project, read from the projects file: its languages, files, tasks and statistics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.ProjectApi.Implementation
{
    public class Project : IProject, IProjectConfiguration
    {
        private readonly ProjectsProvider _provider;
        private readonly List<TranslatableFile> _files = new List<TranslatableFile>();
        private readonly List<ScheduledTask> _tasks = new List<ScheduledTask>();

        internal Project(ProjectsProvider.ProjectData data, ProjectsProvider provider)
        {
            Data = data;
            _provider = provider;
            Guid = GuidOf(data.Name);
            SourceLanguage = new Language(data.SourceLanguage);
            TargetLanguages = data.TargetLanguages.Select(l => new Language(l)).ToArray();
            foreach (var file in data.Files)
            {
                var source = new TranslatableFile(this, file, SourceLanguage, null);
                _files.Add(source);
                _files.AddRange(TargetLanguages.Select(l => new TranslatableFile(this, file, l, source)));
            }
            _tasks.AddRange(data.Tasks.Select(t => t.Manual ? (ScheduledTask)new ManualTask(this, t) : new AutomaticTask(this, t)));
            AnalysisStatistics = new AnalysisStatistics(data.WordCount);
            ConfirmationStatistics = new ConfirmationStatistics(data.WordCount, data.TranslatedWords);
        }

        internal ProjectsProvider.ProjectData Data { get; }

        public Guid Guid { get; }
        public string Name => Data.Name;
        public string Description => Data.Description;
        public string Customer => Data.Customer;
        public string LocalDataFolder => Data.Location ?? Path.Combine(Path.GetTempPath(), "Projects", Data.Name);
        public DateTime CreatedAt => Data.Created;

        /// <summary>DateTime.MaxValue where the project has no due date.</summary>
        public DateTime DueDate
        {
            get => Data.DueDate ?? DateTime.MaxValue;
            set => Data.DueDate = value == DateTime.MaxValue ? (DateTime?)null : value;
        }

        public ProjectType ProjectType => Data.Type;
        public ProjectStatus Status => Data.Status;
        /// <summary>
        /// IsProjectDisabled, IsPublished, IsSecure and IsInPlace are fixed to false in this stub
        /// whatever the project holds, while the platform reads them from the project itself.
        /// </summary>
        public bool IsProjectDisabled => false;
        public bool IsLCProject => Data.Type == ProjectType.LanguageCloudProject;
        public bool IsCloudBased => Data.Type == ProjectType.LanguageCloudProject || Data.Type == ProjectType.CloudProject;
        public bool IsPublished => false;
        public bool IsSecure => false;
        public bool IsInPlace => false;
        public bool Exists => true;
        public string IconPath => Path.Combine(LocalDataFolder, "icon.ico");
        public Language SourceLanguage { get; }
        public Language[] TargetLanguages { get; }
        public IProjectsProvider ProjectsProvider => _provider;
        public IAutomaticTask[] AutomaticTasks => _tasks.OfType<IAutomaticTask>().ToArray();
        public IManualTask[] ManualTasks => _tasks.OfType<IManualTask>().ToArray();
        public ISettingsBundle Settings { get; } = new SettingsBundle();
        public IPublishProjectOperation PublishProjectOperation { get; } = new PublishOperation();
        public IFileTypeConfiguration FileTypeConfiguration { get; } = new FileTypeConfiguration();
        public IAnalysisStatistics AnalysisStatistics { get; }
        public IConfirmationStatistics ConfirmationStatistics { get; }

        internal IEnumerable<TranslatableFile> Files => _files;

        public ITranslatableFile[] GetTranslatableFiles() => _files.Where(f => !f.IsSource).ToArray<ITranslatableFile>();

        public ITranslatableFile[] GetTranslatableFiles(Language language) => _files.Where(f => f.Language.Equals(language)).ToArray<ITranslatableFile>();

        public IProjectFile[] GetProjectFiles(Func<IProjectFile, bool> predicate) => _files.Where(predicate).ToArray();

        public bool AllowsOperation(string operationId) => Status == ProjectStatus.Current;

        /// <summary>
        /// The operation id and parameter are ignored and nothing is carried out: the result only
        /// repeats AllowsOperation, which is true just for a Current project, whereas the platform
        /// runs the named operation.
        /// </summary>
        public IOperationResult ExecuteOperation(string operationId, object parameter) => new OperationResult(AllowsOperation(operationId));

        public void Save() => _provider.Save();

        internal static Guid GuidOf(string text)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }

        private sealed class PublishOperation : IPublishProjectOperation
        {
            public PublicationStatus Status => PublicationStatus.NoPublicationRevisionsPending;
        }

        private sealed class OperationResult : IOperationResult
        {
            public OperationResult(bool isSuccesful)
            {
                IsSuccesful = isSuccesful;
            }

            public bool IsSuccesful { get; }
        }
    }
}
