/*
 * Declares a view model that loads file attributes for a settable project, optionally for a given
 * file list that defaults to null.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IFileAttributesViewModel
    {
        void LoadData(List<IProjectFile> files = null);
        IProject Project { get; set; }
    }
}
