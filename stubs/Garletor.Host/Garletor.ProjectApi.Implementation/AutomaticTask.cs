// Stand-in for the studio platform's automatic (batch) task of a project, with its reports, read from the projects file.
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    public class AutomaticTask : ScheduledTask, IAutomaticTask
    {
        private readonly List<Report> _reports;

        internal AutomaticTask(Project project, ProjectsProvider.TaskData data) : base(project, data)
        {
            TaskTemplate = Workflow.Default.Find(data.Template) ?? new TaskTemplate(data.Template ?? data.Name, data.Name);
            _reports = data.Reports.Select(r => new Report(this, r)).ToList();
        }

        public override string Description => TaskTemplate.Name;

        public ITaskTemplate TaskTemplate { get; }

        public IReport[] Reports => _reports.ToArray<IReport>();

        internal void Remove(Report report)
        {
            _reports.Remove(report);
            Data.Reports.Remove(report.Data);
        }
    }
}
