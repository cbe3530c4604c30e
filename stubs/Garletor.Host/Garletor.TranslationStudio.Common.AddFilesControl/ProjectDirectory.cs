// Stand-in for the studio's folder node with sub-folders in the add files control's tree.
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectDirectory : ProjectFolder
    {
        public List<ProjectDirectory> Items { get; } = new List<ProjectDirectory>();

        public void AddDirectoryItem(ProjectDirectory item) => Items.Add(item);
    }
}
