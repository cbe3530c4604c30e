// Stand-in for the studio platform's file of a project, in one of its languages.
using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Implementation
{
    public class TranslatableFile : ITranslatableFile
    {
        private readonly Project _project;
        private readonly ProjectsProvider.FileData _data;

        internal TranslatableFile(Project project, ProjectsProvider.FileData data, Language language, TranslatableFile sourceFile)
        {
            _project = project;
            _data = data;
            Language = language;
            SourceLanguageFile = sourceFile;
            Guid = Implementation.Project.GuidOf(project.Name + "\\" + language + "\\" + data.Name);
            AnalysisStatistics = new AnalysisStatistics(data.Words);
            ConfirmationStatistics = new ConfirmationStatistics(data.Words, IsSource ? 0 : data.TranslatedWords);
        }

        public Language Language { get; }
        public Guid Guid { get; }
        public string Filename => Path.GetFileName(_data.Name);
        public string FilenameInProject => _data.Name;
        public string LocalFilePath => Path.Combine(_project.LocalDataFolder, Language.IsoAbbreviation, _data.Name);
        public FileRole FileRole => FileRole.Translatable;
        public long Size => File.Exists(LocalFilePath) ? new FileInfo(LocalFilePath).Length : 0;
        public IProject Project => _project;
        public ISettingsBundle Settings { get; } = new SettingsBundle();
        public bool IsSource => SourceLanguageFile == null;
        public IProjectFile SourceLanguageFile { get; }
        public TaskFileType TaskFileType => Filename.EndsWith(".sdlxliff", StringComparison.OrdinalIgnoreCase) ? TaskFileType.GarletorXliff : TaskFileType.Native;
        public bool HasTargetLanguageFiles => IsSource && _project.TargetLanguages.Length > 0;
        public IMergedTranslatableFile MergedFile => null;
        public IAnalysisStatistics AnalysisStatistics { get; }
        public IConfirmationStatistics ConfirmationStatistics { get; }

        /// <summary>The files of the project's tasks that worked on this file.</summary>
        public ITaskFile[] TaskFileHistory =>
            _project.AutomaticTasks.Cast<IScheduledTask>().Concat(_project.ManualTasks).SelectMany(t => t.Files).Where(f => f.ProjectFile == this).ToArray();
    }
}
