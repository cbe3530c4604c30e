/*
 * Puts the project details and file details expander view models under one object for the details
 * expander, and disposes both of them when it is disposed.
 */
using System;
using Garletor.Desktop.Platform.MVVM;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// The details expander: the project's rows and those of its selected files.
    /// </summary>
    public class GeneralDetailsExpanderViewModel : ViewModelBase, IGeneralDetailsExpanderViewModel, IDisposable
    {
        public GeneralDetailsExpanderViewModel(IProjectDetailsExpanderViewModel projectDetailsExpanderViewModel, IFileDetailsExpanderViewModel fileDetailsExpanderViewModel)
        {
            ProjectDetailsExpanderViewModel = projectDetailsExpanderViewModel;
            FileDetailsExpanderViewModel = fileDetailsExpanderViewModel;
        }

        /// <summary>
        /// Settable with change notification, so assigning a replacement updates the bindings.
        /// Dispose acts on whichever instances are set at that time.
        /// </summary>
        public IProjectDetailsExpanderViewModel ProjectDetailsExpanderViewModel
        {
            get => Get(() => ProjectDetailsExpanderViewModel);
            set => Set(() => ProjectDetailsExpanderViewModel, value);
        }

        public IFileDetailsExpanderViewModel FileDetailsExpanderViewModel
        {
            get => Get(() => FileDetailsExpanderViewModel);
            set => Set(() => FileDetailsExpanderViewModel, value);
        }

        public void Dispose()
        {
            // The null-conditional calls skip a property that has been set to null.
            ProjectDetailsExpanderViewModel?.Dispose();
            FileDetailsExpanderViewModel?.Dispose();
        }
    }
}
