/*
 * Checks the project list services of a started studio against the three projects of
 * ManagerStudio. IProjectFilteringService is tested for text and date filters,
 * IProjectSortingService for sorting and its saved choice, and ProjectsFiltersViewModel for date
 * bounds, their validation and their persistence. The date tests take the current filter from the
 * ProjectFiltersChangedEvent the view model publishes, and pass it to FilterProjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.ViewModel.ExplorerBar;
using Xunit;

namespace MideLix.ProjectManagement.UI.Tests
{
    /// <summary>
    /// The project list: searching, sorting and the explorer bar's date filters.
    /// </summary>
    public class ProjectListTests
    {
        private static string[] Names(IEnumerable<IProjectCardViewModel> cards) => cards.Select(c => c.Name).ToArray();

        [Fact]
        public void Search_FromTwoCharactersIgnoringCase_KeepsSelectedCardsThatAreStillShown()
        {
            using (var studio = new ManagerStudio())
            {
                var filtering = studio.Container.GetInstance<IProjectFilteringService>();
                var cards = studio.Cards();

                Assert.Equal(new[] { "Lab Project" }, Names(filtering.FilterProjects(cards, "LAB", null)));
                // A single character does not narrow the list, so "l" leaves all three cards.
                // "LAB" matches Lab Project regardless of case.
                Assert.Equal(3, filtering.FilterProjects(cards, "l", null).Count());

                // Cards built again for the same projects stay selected by their project's Guid.
                var previousSelection = studio.Cards().Where(c => c.Name != "Zeta");
                // previousSelection holds Lab Project and alpha. The search "ab" shows only Lab
                // Project, so alpha drops out of the selection, while Lab Project stays selected
                // even though its card is a different object.
                var shown = filtering.PopulateFilteredProjects(filtering.FilterProjects(cards, "ab", null), previousSelection, out var selected);
                Assert.Equal(new[] { "Lab Project" }, Names(shown));
                Assert.Equal(new[] { "Lab Project" }, Names(selected));
            }
        }

        [Fact]
        public void Sort_EachOptionAscendingThenDescending_AndTheSavedChoiceIsUsedOnTheNextLoad()
        {
            using (var studio = new ManagerStudio())
            {
                var sorting = studio.Container.GetInstance<IProjectSortingService>();
                sorting.GetSortingSettings();
                var cards = studio.Cards();
                // The expected ascending orders are as follows. Names compare without case, so
                // alpha comes before Lab Project. Creation dates run from 2024-12 to 2025-02.
                // Zeta, which has no due date, comes last by due date. Word counts run 500, 1000,
                // 2000.
                var ascending = new Dictionary<SortingOptions, string[]>
                {
                    [SortingOptions.Alphabetically] = new[] { "alpha", "Lab Project", "Zeta" },
                    [SortingOptions.CreationDate] = new[] { "Zeta", "Lab Project", "alpha" },
                    [SortingOptions.DueDate] = new[] { "alpha", "Lab Project", "Zeta" },
                    [SortingOptions.WordCount] = new[] { "Lab Project", "Zeta", "alpha" }
                };
                foreach (var option in ascending)
                {
                    // Sorting by the same option again flips the direction, and a third call flips
                    // it back. The three calls therefore give ascending, descending, ascending,
                    // and each new option starts ascending.
                    Assert.Equal(option.Value, Names(sorting.Sort(cards, option.Key)));
                    Assert.Equal(Enumerable.Reverse(option.Value), Names(sorting.Sort(cards, option.Key)));
                    Assert.Equal(option.Value, Names(sorting.Sort(cards, option.Key)));
                }
                // The current option's label gets a bullet prefix and every other label gets two
                // spaces. After the loop, WordCount is the current option.
                Assert.Equal("• Words", sorting.GenerateSortingText(SortingOptions.WordCount, "Words"));
                Assert.Equal("  Due", sorting.GenerateSortingText(SortingOptions.DueDate, "Due"));

                // WordCount ends the loop ascending, so this call turns it descending, and that is
                // the direction saved.
                sorting.Sort(cards, SortingOptions.WordCount);
                sorting.SaveSortingSettings();
                var next = studio.Container.GetInstance<IProjectSortingService>();
                next.GetSortingSettings();
                // The service resolved again reads the saved option back, and SortOnFirstLoad
                // applies it without flipping, which gives WordCount descending.
                Assert.Equal(Enumerable.Reverse(ascending[SortingOptions.WordCount]), Names(next.SortOnFirstLoad(studio.Cards(), next.LastSelectedSortingOption)));
            }
        }

        [Fact]
        public void DateFilters_NarrowTheList_AreValidatedAgainstEachOther_AndAreRestoredFromTheSettings()
        {
            using (var studio = new ManagerStudio())
            {
                IProjectFilter filter = null;
                var applied = 0;
                // The handler keeps only the latest filter, so each FilterProjects call below uses
                // the bounds in force after the last change.
                studio.Events.GetEvent<ProjectFiltersChangedEvent>().Subscribe(e =>
                {
                    filter = e.ProjectFilter;
                    applied = e.AppliedFiltersCount;
                });
                var settings = studio.UserSettings.UserSettings.GetSettingsGroup("ManagerViewProjectFiltersControl");
                var projects = studio.Container.GetInstance<IProjectManagementService>().ProjectsProvider;
                var filters = new ProjectsFiltersViewModel(settings, studio.Events, studio.UserSettings, projects, studio.Container.GetInstance<IStudioWindow>());
                var filtering = studio.Container.GetInstance<IProjectFilteringService>();

                // Lab Project, created 2025-01-10, survives a bound of 6 pm that same day, so the
                // created-from bound ignores the time of day.
                filters.SelectedCreatedFrom = new DateTime(2025, 1, 10, 18, 0, 0);
                Assert.Equal(new[] { "Lab Project", "alpha" }, Names(filtering.FilterProjects(studio.Cards(), null, filter)));
                filters.SelectedDueDateTo = new DateTime(2025, 2, 15);
                // The due-to bound includes its own day. alpha, due 2025-02-15, stays and Lab
                // Project, due 2025-03-01, goes, with two filters counted as applied.
                Assert.Equal(new[] { "alpha" }, Names(filtering.FilterProjects(studio.Cards(), null, filter)));
                Assert.Equal(2, applied);

                // A project without a due date is hidden by any due date lower bound.
                filters.SelectedCreatedFrom = null;
                filters.SelectedDueDateTo = null;
                filters.SelectedDueDateFrom = new DateTime(2020, 1, 1);
                Assert.Equal(new[] { "Lab Project", "alpha" }, Names(filtering.FilterProjects(studio.Cards(), null, filter)));

                // A date that contradicts the other bound, set first or second, is refused with the panel's message and
                // leaves its filter off; the same day passes.
                filters.SelectedCreatedTo = new DateTime(2025, 1, 31);
                filters.SelectedCreatedFrom = new DateTime(2025, 2, 1);
                Assert.Null(filters.SelectedCreatedFrom);
                Assert.Equal(new[] { "The start date must not be later than " + new DateTime(2025, 1, 31).ToShortDateString() + "." },
                    filters.GetErrors(nameof(filters.SelectedCreatedFrom)).Cast<string>());
                // A due-to of 2019-12-31 comes before the due-from of 2020-01-01 set above, so it
                // is refused as well.
                filters.SelectedDueDateTo = new DateTime(2019, 12, 31);
                Assert.Null(filters.SelectedDueDateTo);
                Assert.Single(filters.GetErrors(nameof(filters.SelectedDueDateTo)));
                // Two bounds are still active. Created-to 2025-01-31 drops alpha, created
                // 2025-02-01, and due-from 2020-01-01 drops Zeta, so only Lab Project remains.
                Assert.Equal(new[] { "Lab Project" }, Names(filtering.FilterProjects(studio.Cards(), null, filter)));
                filters.SelectedCreatedFrom = new DateTime(2025, 1, 31);
                Assert.Empty(filters.GetErrors(nameof(filters.SelectedCreatedFrom)));
                filters.SelectedCreatedFrom = null;

                // Publishing SaveManagerViewStateEvent writes the current bounds to the settings
                // group, and a new view model over that group reads them back. The cleared
                // created-from bound stays null.
                studio.Events.Publish(new SaveManagerViewStateEvent());
                var restored = new ProjectsFiltersViewModel(settings, studio.Events, studio.UserSettings, projects, studio.Container.GetInstance<IStudioWindow>());
                Assert.Equal(new DateTime(2020, 1, 1), restored.SelectedDueDateFrom);
                Assert.Equal(new DateTime(2025, 1, 31), restored.SelectedCreatedTo);
                Assert.Null(restored.SelectedCreatedFrom);
            }
        }
    }
}
