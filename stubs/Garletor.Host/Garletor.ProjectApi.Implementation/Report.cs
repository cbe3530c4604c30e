// Stand-in for the studio platform's report of a task: rendered from the task and its files as HTML or XML.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    public class Report : IReport
    {
        private readonly AutomaticTask _task;

        internal Report(AutomaticTask task, ProjectsProvider.ReportData data)
        {
            _task = task;
            Data = data;
            Guid = Implementation.Project.GuidOf(task.Project.Name + "\\report\\" + task.Id + "\\" + data.Name + "\\" + data.Language);
            LanguageDirection = data.Language == null ? null : new LanguageDirection(task.Project.SourceLanguage, new Language(data.Language));
        }

        internal ProjectsProvider.ReportData Data { get; }

        public Guid Guid { get; }
        public string Name => Data.Name;
        public IAutomaticTask Task => _task;
        public ITaskTemplate TaskTemplate => _task.TaskTemplate;
        public ILanguageDirection LanguageDirection { get; }

        public ReportFormat[] AvailableFormats { get; } =
        {
            new ReportFormat("HTML", "HTML files (*.html)|*.html"),
            new ReportFormat("XML", "XML files (*.xml)|*.xml")
        };

        public byte[] RenderReport(ReportFormat format)
        {
            var files = _task.Files.Select(f => (TranslatableFile)f.ProjectFile)
                .Where(f => LanguageDirection == null || f.Language.Equals(LanguageDirection.TargetLanguage)).ToList();
            var text = new StringBuilder();
            if (format.Name == "XML")
            {
                text.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<report name=\"").Append(WebUtility.HtmlEncode(Name))
                    .Append("\" task=\"").Append(WebUtility.HtmlEncode(_task.Name)).Append("\" project=\"").Append(WebUtility.HtmlEncode(_task.Project.Name)).Append("\">\n");
                foreach (var file in files)
                {
                    text.Append("  <file name=\"").Append(WebUtility.HtmlEncode(file.FilenameInProject)).Append("\" language=\"").Append(file.Language)
                        .Append("\" words=\"").Append(file.AnalysisStatistics.Total.Words.ToString(CultureInfo.InvariantCulture)).Append("\" />\n");
                }
                return Encoding.UTF8.GetBytes(text.Append("</report>\n").ToString());
            }
            text.Append("<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(Name)).Append("</title></head><body>\n<h1>")
                .Append(WebUtility.HtmlEncode(Name)).Append("</h1>\n<p>Project: ").Append(WebUtility.HtmlEncode(_task.Project.Name))
                .Append("<br>Task: ").Append(WebUtility.HtmlEncode(_task.Name)).Append(" (").Append(_task.Status).Append(")</p>\n<table>\n<tr><th>File</th><th>Language</th><th>Words</th></tr>\n");
            foreach (var file in files)
            {
                text.Append("<tr><td>").Append(WebUtility.HtmlEncode(file.FilenameInProject)).Append("</td><td>").Append(file.Language)
                    .Append("</td><td>").Append(file.AnalysisStatistics.Total.Words.ToString(CultureInfo.InvariantCulture)).Append("</td></tr>\n");
            }
            text.Append("<tr><td>Total</td><td></td><td>").Append(files.Sum(f => f.AnalysisStatistics.Total.Words).ToString(CultureInfo.InvariantCulture))
                .Append("</td></tr>\n</table>\n</body></html>\n");
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        /// <summary>Removes the report from its task; the projects file keeps it until the project is saved.</summary>
        public void Delete() => _task.Remove(this);
    }
}
