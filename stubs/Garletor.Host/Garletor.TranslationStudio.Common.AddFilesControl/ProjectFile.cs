// Stand-in for the studio's row of the add files control: a project file and the usages it may be given.
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectFile
    {
        public ProjectFile(IProjectFile file, IEventAggregator eventAggregator, IMessageService messageService, List<string> fileUsages, IChangeFileTypeService changeFileTypeService)
        {
            File = file;
            FileUsages = fileUsages;
        }

        public IProjectFile File { get; }

        public List<string> FileUsages { get; }

        public string Name => File.Filename;
    }
}
