// Stand-in for the studio's kinds of folder tree change.
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public enum FoldersChangedAction
    {
        Update,
        Refresh
    }
}
