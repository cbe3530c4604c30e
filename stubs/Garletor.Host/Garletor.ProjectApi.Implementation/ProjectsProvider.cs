// Stand-in for the studio platform's project list. Here the projects are read from a JSON file (ProjectsFilePath: an array of projects with name, created, dueDate, wordCount, files and tasks) and saved back to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.ProjectApi.Implementation
{
    public class ProjectsProvider : IProjectsProvider
    {
        private List<Project> _projects;

        /// <summary>The JSON file the projects are read from and saved to.</summary>
        public static string ProjectsFilePath { get; set; }

        public IWorkflow Workflow => Implementation.Workflow.Default;

        public event EventHandler ProjectsChanged;

        public IProject[] GetAllProjects()
        {
            if (_projects == null)
            {
                var data = ProjectsFilePath != null && File.Exists(ProjectsFilePath)
                    ? JsonConvert.DeserializeObject<List<ProjectData>>(File.ReadAllText(ProjectsFilePath))
                    : new List<ProjectData>();
                _projects = data.Select(d => new Project(d, this)).ToList();
                ProjectsChanged?.Invoke(this, EventArgs.Empty);
            }
            return _projects.ToArray<IProject>();
        }

        internal void Save() =>
            File.WriteAllText(ProjectsFilePath, JsonConvert.SerializeObject(_projects.Select(p => p.Data), Formatting.Indented,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));

        public class ProjectData
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public string Customer { get; set; }
            public string Location { get; set; }
            public DateTime Created { get; set; }
            public DateTime? DueDate { get; set; }
            public ProjectStatus Status { get; set; } = ProjectStatus.Current;
            public ProjectType Type { get; set; } = ProjectType.UserProject;
            public string SourceLanguage { get; set; } = "en-US";
            public List<string> TargetLanguages { get; set; } = new List<string>();
            public int WordCount { get; set; }
            public int TranslatedWords { get; set; }
            public List<FileData> Files { get; set; } = new List<FileData>();
            public List<TaskData> Tasks { get; set; } = new List<TaskData>();
        }

        public class FileData
        {
            public string Name { get; set; }
            public int Words { get; set; }
            public int TranslatedWords { get; set; }
        }

        public class TaskData
        {
            public string Name { get; set; }
            public string Template { get; set; }
            public TaskStatus Status { get; set; } = TaskStatus.Completed;
            public DateTime Created { get; set; }
            public DateTime? Completed { get; set; }
            public string CreatedBy { get; set; }
            public string AssignedTo { get; set; }
            public bool Manual { get; set; }
            public List<ReportData> Reports { get; set; } = new List<ReportData>();
        }

        public class ReportData
        {
            public string Name { get; set; }
            /// <summary>The report's target language; none for a report over all languages.</summary>
            public string Language { get; set; }
        }
    }
}
