/*
 * An immutable message carrying the project filter and a count of applied filters; the count is
 * passed in separately, so nothing here checks it against the filter.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Events;

public class ProjectFiltersChangedEvent
{
	public ProjectFiltersChangedEvent(IProjectFilter projectFilter, int appliedFilters)
	{
		ProjectFilter = projectFilter;
		AppliedFiltersCount = appliedFilters;
	}

	public IProjectFilter ProjectFilter { get; }
	public int AppliedFiltersCount { get; }
}
