// Stand-in for the studio's add files operation.
using System.Collections.Generic;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IAddFilesOrchestrator
    {
        bool ExecuteAddFilesOperation(Folder folder, IEnumerable<string> paths, ProjectFileData fileData);

        void ExecuteQuickAddFiles(Folder folder, IEnumerable<string> paths, ProjectFileData fileData);
    }
}
