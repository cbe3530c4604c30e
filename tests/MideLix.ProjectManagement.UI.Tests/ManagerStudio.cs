/*
 * Starts the studio for the UI tests over a fresh temp JSON file of three projects, and exposes
 * the container and a few services resolved from it. The constructor sets
 * ProjectsProvider.ProjectsFilePath before StudioHost.Studio.Start, so the started studio reads
 * this test's file. Because that path is a single static setting, test parallelization is turned
 * off for the whole assembly. Dispose deletes only the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MideLix.ProjectManagement.UI.Tests
{
    /// <summary>
    /// The studio started as StudioHost starts it, over three projects written to a JSON file.
    /// </summary>
    internal sealed class ManagerStudio : IDisposable
    {
        /// <summary>
        /// The three projects differ in name case, creation date, due date and word count, so every
        /// sort order comes out distinct. Zeta has no due date, and only Lab Project has files, a
        /// task and reports.
        /// </summary>
        internal const string Projects = @"[
  { ""name"": ""Lab Project"", ""created"": ""2025-01-10"", ""dueDate"": ""2025-03-01"", ""targetLanguages"": [""de-DE""], ""wordCount"": 500,
    ""files"": [ { ""name"": ""a.docx"", ""words"": 500 } ],
    ""tasks"": [ { ""name"": ""Analyze Files"", ""template"": ""Analysis"", ""created"": ""2025-01-11"",
                 ""reports"": [ { ""name"": ""Analysis de-DE"", ""language"": ""de-DE"" }, { ""name"": ""Summary"" } ] } ] },
  { ""name"": ""alpha"", ""created"": ""2025-02-01"", ""dueDate"": ""2025-02-15"", ""targetLanguages"": [""fr-FR""], ""wordCount"": 2000 },
  { ""name"": ""Zeta"", ""created"": ""2024-12-01"", ""targetLanguages"": [""it-IT""], ""wordCount"": 1000 }
]";

        public ManagerStudio()
        {
            ProjectsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.WriteAllText(ProjectsFile, Projects);
            ProjectsProvider.ProjectsFilePath = ProjectsFile;
            Container = StudioHost.Studio.Start();
        }

        public string ProjectsFile { get; }

        public IContainer Container { get; }

        /// <summary>
        /// The property resolves from the container on every access rather than holding an
        /// instance.
        /// </summary>
        public IEventAggregator Events => Container.GetInstance<IEventAggregator>();

        public IUserSettingsService UserSettings => Container.GetInstance<IUserSettingsService>();

        /// <summary>
        /// Single throws if no project, or more than one, has the given name.
        /// </summary>
        public IProject Project(string name) => Container.GetInstance<IProjectManagementService>().Projects.Single(p => p.Name == name);

        /// <summary>
        /// The project cards as the card builder makes them (without the WPF menu and details services).
        /// </summary>
        public List<IProjectCardViewModel> Cards() =>
            Container.GetInstance<IProjectManagementService>().Projects
                .Select(new ProjectCardViewModelBuilder(null, null, Events, Container.GetInstance<INotificationsService>()).GetProjectCardViewModel)
                .ToList();

        public void Dispose() => File.Delete(ProjectsFile);
    }
}
