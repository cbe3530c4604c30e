/*
 * Declares a disposable view model holding a collection of expander items that describe the
 * project.
 */
using System;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectDetailsExpanderViewModel : IDisposable
    {
        ObservableCollection<ExpanderItemModel<IProject>> ProjectDetails { get; }
    }
}
