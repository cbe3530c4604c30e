/*
 * Declares a disposable view model holding expander items for file details. One collection holds
 * one item per file, and the other holds items that each cover a sequence of files.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IFileDetailsExpanderViewModel : IDisposable
    {
        ObservableCollection<ExpanderItemModel<IProjectFile>> FileDetails { get; }
        ObservableCollection<ExpanderItemModel<IEnumerable<IProjectFile>>> MultipleFilesDetail { get; }
    }
}
