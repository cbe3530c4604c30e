/*
 * Holds a project task history view model and a file task history view model supplied by the
 * caller, exposes both read-only, and disposes both when it is disposed.
 */
using System;
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.TaskHistory
{
    public class GeneralTaskHistoryViewModel : ViewModelBase, IGeneralTaskHistoryViewModel, IDisposable
    {
        public GeneralTaskHistoryViewModel(IProjectTaskHistoryViewModel projectTaskHistoryViewModel, IFileTaskHistoryViewModel fileTaskHistoryViewModel)
        {
            ProjectTaskHistoryViewModel = projectTaskHistoryViewModel;
            FileTaskHistoryViewModel = fileTaskHistoryViewModel;
        }

        public IProjectTaskHistoryViewModel ProjectTaskHistoryViewModel { get; }

        public IFileTaskHistoryViewModel FileTaskHistoryViewModel { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is ignored, so both children are disposed on every call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The null-conditional calls skip any child passed in as null. Once this object is
            // disposed, callers sharing these children must stop using them.
            ProjectTaskHistoryViewModel?.Dispose();
            FileTaskHistoryViewModel?.Dispose();
        }
    }
}
