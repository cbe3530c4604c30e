/*
 * An immutable message carrying one SortingOptions value, set once in the constructor and never
 * changed.
 */
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Events;

public class LastSortingOptionChangedEvent
{
	public LastSortingOptionChangedEvent(SortingOptions sortingOption)
	{
		SortingOption = sortingOption;
	}

	public SortingOptions SortingOption { get; }
}
