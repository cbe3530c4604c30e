/*
 * Declares the projects filter view model: nullable from and to dates for creation and due date,
 * commands that reset each date pair or all filters, and methods to initialize, load, save,
 * default and apply the filter.
 */
using System;
using System.Windows.Input;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectsFiltersViewModel
    {
        DateTime? SelectedCreatedFrom { get; set; }
        DateTime? SelectedCreatedTo { get; set; }
        DateTime? SelectedDueDateFrom { get; set; }
        DateTime? SelectedDueDateTo { get; set; }
        ICommand ResetAllFiltersCommand { get; }
        ICommand ResetCreatedDate { get; }
        ICommand ResetDueDate { get; }

        void InitializeFilters();
        void LoadSettings();
        void SaveSettings();
        void SetDefaultSelections();
        void SetFilter();
    }
}
