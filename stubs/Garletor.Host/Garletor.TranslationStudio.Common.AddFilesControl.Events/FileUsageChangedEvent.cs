// Stand-in for the studio's event for a file given another usage in the add files control.
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class FileUsageChangedEvent
    {
    }
}
