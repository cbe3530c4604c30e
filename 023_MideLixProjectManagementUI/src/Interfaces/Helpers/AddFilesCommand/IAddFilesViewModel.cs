/*
 * Declares a disposable view model for adding files that can save or cancel pending changes,
 * refresh the project file list and report whether files can be merged.
 */
using System;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesViewModel : IDisposable
    {
        bool IsMergeFilesAvailable { get; }
        void CancelChanges();
        void OnDispose(bool disposing);
        void RefreshProjectFiles();
        void SaveChanges();
    }
}
