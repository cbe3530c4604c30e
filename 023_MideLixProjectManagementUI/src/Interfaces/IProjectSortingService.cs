/*
 * Declares project sorting. It holds the current and last sorting options and can load and save
 * them as settings. It has two sort methods over card view models, one used on first load, and
 * builds sort label text from a base text.
 */
using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectSortingService
    {
        SortingOptions SelectedSortingOption { get; set; }
        SortingOptions LastSelectedSortingOption { get; set; }
        void GetSortingSettings();
        void SaveSortingSettings();
        List<IProjectCardViewModel> Sort(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions);
        List<IProjectCardViewModel> SortOnFirstLoad(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions);
        string GenerateSortingText(SortingOptions option, string baseText);
    }
}
