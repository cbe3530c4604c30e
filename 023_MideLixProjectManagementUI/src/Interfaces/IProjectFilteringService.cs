/*
 * Declares project filtering. One method filters card view models by search text and the current
 * project filter. The other takes a new filtered set together with the previous selection and
 * returns an updated selection through an out parameter.
 */
using System.Collections.Generic;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectFilteringService
    {
        IEnumerable<IProjectCardViewModel> FilterProjects(IEnumerable<IProjectCardViewModel> allProjects, string searchText, Garletor.TranslationStudio.Api.ProjectManagement.IProjectFilter currentProjectFilter);
        
        IEnumerable<IProjectCardViewModel> PopulateFilteredProjects(
            IEnumerable<IProjectCardViewModel> newFilteredProjects,
            IEnumerable<IProjectCardViewModel> previouslySelectedProjects,
            out IEnumerable<IProjectCardViewModel> updatedSelectedProjects);
    }
}
