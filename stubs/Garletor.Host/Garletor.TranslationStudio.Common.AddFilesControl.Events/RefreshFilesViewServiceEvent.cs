// Stand-in for the studio's event that refreshes the files view.
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class RefreshFilesViewServiceEvent
    {
    }
}
