// Stand-in for the studio's node of the add files control's folder tree.
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectFolder
    {
        public string Name { get; set; }

        public Folder Folder { get; set; }

        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }

        public bool IsRoot { get; set; }

        public ProjectDirectory Parent { get; set; }
    }
}
