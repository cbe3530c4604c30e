/*
 * An immutable message holding the chosen SortingOptions value and a flag that separates sorting
 * applied during loading from any other sorting.
 */
namespace MideLix.ProjectManagement.UI.Events;

public class SortingAppliedEvent
{
	public SortingAppliedEvent(Helpers.SortingOptions selectedSortingOption, bool sortingAppliedOnLoading)
	{
		SelectedSortingOption = selectedSortingOption;
        SortingAppliedOnLoading = sortingAppliedOnLoading;
	}

	public Helpers.SortingOptions SelectedSortingOption { get; }

    public bool SortingAppliedOnLoading { get; }
}
