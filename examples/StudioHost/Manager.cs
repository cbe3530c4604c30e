using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel.ExplorerBar;
using MideLix.ProjectManagement.UI.ViewModel.Reports;

namespace StudioHost
{
    /// <summary>
    /// The manager view's jobs (023) over the projects of a JSON file (--projects): the project list, the commands
    /// offered for a project, a report, and files dropped on the view.
    /// </summary>
    internal static class Manager
    {
        internal const string Usage = "manager list --projects <file> [--filter text] [--sort alphabetical|created|due|words]... [--select name]"
            + " [--created-from D] [--created-to D] [--due-from D] [--due-to D] | manager commands <project> --projects <file>"
            + " | manager report <project> <report> --projects <file> | manager open <file> [--projects <file>]";

        private static readonly Dictionary<string, SortingOptions> SortOptions = new Dictionary<string, SortingOptions>
        {
            ["alphabetical"] = SortingOptions.Alphabetically,
            ["created"] = SortingOptions.CreationDate,
            ["due"] = SortingOptions.DueDate,
            ["words"] = SortingOptions.WordCount
        };

        private static readonly Dictionary<string, string> DateOptions = new Dictionary<string, string>
        {
            ["--created-from"] = nameof(IProjectsFiltersViewModel.SelectedCreatedFrom),
            ["--created-to"] = nameof(IProjectsFiltersViewModel.SelectedCreatedTo),
            ["--due-from"] = nameof(IProjectsFiltersViewModel.SelectedDueDateFrom),
            ["--due-to"] = nameof(IProjectsFiltersViewModel.SelectedDueDateTo)
        };

        /// <summary>The projects file is set before the studio starts.</summary>
        internal static void SetProjectsFile(string[] args) => ProjectsProvider.ProjectsFilePath = Program.Option(args, "--projects");

        internal static int Run(IContainer container, string[] args)
        {
            switch (args[1])
            {
                case "list":
                    return List(container, args);
                case "commands" when args.Length > 2:
                    return Commands(container, Find(container, args[2]));
                case "report" when args.Length > 3:
                    return Report(container, Find(container, args[2]), args[3]);
                case "open" when args.Length > 2:
                    container.GetInstance<IDragDropFileOpeningStrategy>().Open(new[] { args[2] }, out var project);
                    Console.WriteLine(project == null ? "No project opened." : "Opened project: " + project.Name);
                    return 0;
                default:
                    Console.Error.WriteLine("usage: StudioHost " + Usage);
                    return 2;
            }
        }

        private static IProject Find(IContainer container, string name) =>
            container.GetInstance<IProjectManagementService>().Projects.First(p => p.Name == name);

        /// <summary>
        /// The project list as the manager view builds it: cards sorted as on load and then by each --sort, narrowed by
        /// the search text and the explorer bar's date filters, with the --select card kept selected while shown.
        /// (The list's own view model names WPF types, so its steps are taken here through the services it calls.)
        /// </summary>
        private static int List(IContainer container, string[] args)
        {
            var events = container.GetInstance<IEventAggregator>();
            var userSettings = container.GetInstance<IUserSettingsService>();
            var projects = container.GetInstance<IProjectManagementService>();
            // The card builder's menu and details services are WPF; the list reads neither.
            var cardBuilder = new ProjectCardViewModelBuilder(null, null, events, container.GetInstance<INotificationsService>());
            var cards = projects.Projects.Select(cardBuilder.GetProjectCardViewModel).ToList();

            IProjectFilter filter = null;
            using (events.GetEvent<ProjectFiltersChangedEvent>().Subscribe(e => filter = e.ProjectFilter))
            {
                var filters = new ProjectsFiltersViewModel(userSettings.UserSettings.GetSettingsGroup("ManagerViewProjectFiltersControl"), events,
                    userSettings, projects.ProjectsProvider, container.GetInstance<IStudioWindow>());
                // The dates are set in the order given, as the filter panel's date pickers set them.
                for (var i = 0; i < args.Length - 1; i++)
                {
                    if (DateOptions.TryGetValue(args[i], out var property))
                    {
                        typeof(IProjectsFiltersViewModel).GetProperty(property).SetValue(filters, DateTime.Parse(args[i + 1], CultureInfo.InvariantCulture));
                        foreach (var error in filters.GetErrors(property))
                        {
                            Console.WriteLine(property + ": " + error);
                        }
                    }
                }
            }

            var sorting = container.GetInstance<IProjectSortingService>();
            sorting.GetSortingSettings();
            cards = sorting.SortOnFirstLoad(cards, sorting.LastSelectedSortingOption);
            for (var i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--sort")
                {
                    cards = sorting.Sort(cards, SortOptions[args[i + 1]]);
                }
            }
            sorting.SaveSortingSettings();

            var filtering = container.GetInstance<IProjectFilteringService>();
            var selected = cards.Where(c => c.Name == Program.Option(args, "--select")).ToList();
            var shown = filtering.PopulateFilteredProjects(filtering.FilterProjects(cards, Program.Option(args, "--filter"), filter), selected, out var kept).ToList();
            foreach (var card in shown)
            {
                Console.WriteLine($"{(kept.Contains(card) ? "*" : " ")} {card.Name} | created {card.Project.CreatedAt:yyyy-MM-dd} | due {card.DueDate} | {card.TotalWordCount} {card.WordsCaption} | {card.CompletedPercentage:0}% | {card.ProjectTypeIcon}");
            }
            Console.WriteLine($"{shown.Count} of {cards.Count} projects; sorted by {sorting.LastSelectedSortingOption}" + (sorting.SelectedSortingOption == SortingOptions.None ? " (descending)" : ""));
            return 0;
        }

        /// <summary>
        /// The project's menu commands and its files' commands (batch tasks among them), grouped as the manager view
        /// shows them; "(disabled)" marks those that cannot run.
        /// </summary>
        private static int Commands(IContainer container, IProject project)
        {
            var events = container.GetInstance<IEventAggregator>();
            events.Publish(new SelectedProjectChangedEvent(new List<IProject> { project }));
            IManagerCommandsFactory factory;
            try
            {
                factory = container.GetInstance<IManagerCommandsFactory>();
            }
            catch (Exception e) when (e.InnerException is TypeLoadException)
            {
                // The commands and their icons are WPF types.
                Console.Error.WriteLine("The manager commands need WPF, which this runtime lacks: " + e.InnerException.Message);
                return 1;
            }
            factory.Init();
            foreach (var command in factory.GetCommands())
            {
                Console.WriteLine(command.Info.Name + (command.CanExecute(project.Guid) ? "" : " (disabled)"));
            }
            foreach (var group in factory.GetFilesMenuCommands(project))
            {
                Console.WriteLine(group.Name + ":");
                foreach (var model in group)
                {
                    Console.WriteLine("  " + model.CommandName + (model.Command.CanExecute(null) ? "" : " (disabled)"));
                }
            }
            return 0;
        }

        /// <summary>
        /// Shows the report as the reports tab does: its HTML (rendered once, then from the cache) in a file under TEMP.
        /// </summary>
        private static int Report(IContainer container, IProject project, string reportName)
        {
            var events = container.GetInstance<IEventAggregator>();
            var reports = (ReportsViewModel)container.GetInstance<IReportsViewModelBuilder>().GetReportsViewModel(project);
            var report = reports.ReportsExplorerBarViewModel.AllReports.FirstOrDefault(r => r.Name == reportName);
            if (report == null)
            {
                Console.Error.WriteLine("No report " + reportName + " in " + project.Name);
                return 1;
            }
            using (var loaded = new ManualResetEventSlim())
            using (events.GetEvent<ReportHtmlContentChanged>().Subscribe(e => loaded.Set()))
            {
                reports.ReportsExplorerBarViewModel.SelectedReport = report;
                loaded.Wait(TimeSpan.FromSeconds(30));
            }
            Console.WriteLine(reports.ReportContentViewModel.ReportHtmlUri);
            return 0;
        }
    }
}
