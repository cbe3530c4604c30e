// Stand-in for the studio's event for a folder selected in the add files control.
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class SelectedProjectDirectoryChangedEvent
    {
        public SelectedProjectDirectoryChangedEvent(ProjectFolder folder)
        {
            Folder = folder;
        }

        public ProjectFolder Folder { get; }
    }
}
