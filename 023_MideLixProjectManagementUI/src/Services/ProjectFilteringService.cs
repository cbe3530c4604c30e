/*
 * Narrows a sequence of project cards by name search and an optional filter, then keeps the
 * selection consistent with the narrowed set. FilterProjects returns a deferred query, so the
 * search and the filter run only when the caller enumerates the result. PopulateFilteredProjects
 * copies that result into a list and keeps only those previously selected projects that are still
 * present.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System;
using System.Globalization;
using System.Linq;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Services
{
    public class ProjectFilteringService : IProjectFilteringService
    {
        public IEnumerable<IProjectCardViewModel> FilterProjects(IEnumerable<IProjectCardViewModel> allProjects, string searchText, IProjectFilter currentProjectFilter)
        {
            var filteredProjects = allProjects;

            // Search starts at two characters, so a single character leaves the list unfiltered.
            // Matching is a case-insensitive substring test; for example, "ab" matches "Lab
            // Project".
            if (!string.IsNullOrEmpty(searchText) && searchText.Length >= 2)
            {
                filteredProjects = filteredProjects.Where(p => p.Name.ToLower(CultureInfo.InvariantCulture)
                    .Contains(searchText.ToLower(CultureInfo.InvariantCulture)));
            }

            if (currentProjectFilter != null)
            {
                filteredProjects =
                    filteredProjects.Where(fp => currentProjectFilter.ShouldDisplay(fp.Project));
            }

            return filteredProjects;
        }

        public IEnumerable<IProjectCardViewModel> PopulateFilteredProjects(IEnumerable<IProjectCardViewModel> newFilteredProjects,
            IEnumerable<IProjectCardViewModel> previouslySelectedProjects, out IEnumerable<IProjectCardViewModel> updatedSelectedProjects)
        {
            var filteredProjects = new List<IProjectCardViewModel>();

            if (newFilteredProjects != null && newFilteredProjects.Any())
            {
                filteredProjects.AddRange(newFilteredProjects);
            }

            // Selection is matched by project Guid rather than by card instance, so a rebuilt card
            // for the same project stays selected. A null previous selection yields an empty one.
            var previouslySelectedGuids = previouslySelectedProjects?.Select(p => p.Project.Guid).ToHashSet() ?? new HashSet<Guid>();

            updatedSelectedProjects = filteredProjects.Where(fp => previouslySelectedGuids.Contains(fp.Project.Guid)).ToList();

            return filteredProjects;
        }
    }
}
