/*
 * Declares a disposable view model that pairs the project details expander with the file details
 * expander.
 */
using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IGeneralDetailsExpanderViewModel : IDisposable
    {
        IProjectDetailsExpanderViewModel ProjectDetailsExpanderViewModel { get; set; }
        IFileDetailsExpanderViewModel FileDetailsExpanderViewModel { get; set; }
    }
}
