// Stand-in for the studio's file tree of one language of a project, built from the files' paths in the project.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public class ProjectFileData
    {
        private readonly Folder _root = new Folder(string.Empty, string.Empty, null);

        public ProjectFileData(IProject project, Language language, AutomaticTasksSeparator separator, IFile file, IDirectory directory,
            ILogger<ProjectFileData> logger, IStudioTelemetryRegistrationService telemetryRegistrationService)
        {
            Project = project;
            Language = language;
            foreach (var projectFile in project.GetTranslatableFiles(language))
            {
                var folder = _root;
                var parts = (projectFile.FilenameInProject ?? projectFile.Filename).Split('\\');
                foreach (var part in parts.Take(parts.Length - 1).Where(p => p.Length > 0))
                {
                    folder = folder.GetOrAddFolder(part);
                }
                folder.AddFile(projectFile);
            }
        }

        public IProject Project { get; }

        public Language Language { get; }

        public List<Folder> GetRootFolders() => new List<Folder> { _root };

        public Folder GetFolder(string path)
        {
            var folder = _root;
            foreach (var part in path.Split(new[] { '\\' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                folder = folder.GetFolders().FirstOrDefault(f => f.Name == part);
                if (folder == null)
                {
                    return null;
                }
            }
            return folder;
        }
    }
}
