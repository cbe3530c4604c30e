/*
 * Tests the reports tab view models: ReportsViewModel inside a ManagerStudio project, and
 * ReportContentViewModel on its own with a FakeReport. Select changes the selected report and
 * waits for ReportHtmlContentChanged, which marks the report's HTML file as written. The file lies
 * in the temp folder under the report's Guid. The tests cover rendering once through the cache,
 * falling back from HTML to XML, and writing a cancelled page when rendering fails or no usable
 * format exists. Each test deletes the files it produced.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel.Reports;
using Xunit;

namespace MideLix.ProjectManagement.UI.Tests
{
    /// <summary>
    /// The reports tab: a chosen report is shown from an HTML file rendered once and then taken from the cache.
    /// </summary>
    public class ReportTests
    {
        /// <summary>Sets the report and waits until its HTML file is written.</summary>
        private static void Select(IEventAggregator events, Action select)
        {
            // The subscription is made before the selection changes, so an event raised inside the
            // setter is not missed. Both are disposed when the wait ends.
            using (var loaded = new ManualResetEventSlim())
            using (events.GetEvent<ReportHtmlContentChanged>().Subscribe(e => loaded.Set()))
            {
                select();
                // Fails the test if no content event arrives within 30 seconds.
                Assert.True(loaded.Wait(TimeSpan.FromSeconds(30)));
            }
        }

        [Fact]
        public void ChosenReport_IsRenderedToItsHtmlFile_AndDeletingRemovesItFromTheProject()
        {
            using (var studio = new ManagerStudio())
            {
                var project = studio.Project("Lab Project");
                var reports = (ReportsViewModel)studio.Container.GetInstance<IReportsViewModelBuilder>().GetReportsViewModel(project);
                var report = reports.ReportsExplorerBarViewModel.AllReports.Single(r => r.Name == "Analysis de-DE");

                Select(studio.Events, () => reports.ReportsExplorerBarViewModel.SelectedReport = report);

                var file = reports.ReportContentViewModel.ReportHtmlUri;
                // The file is named after the report's Guid in the temp folder.
                Assert.Equal(Path.Combine(Path.GetTempPath(), report.Guid + ".html"), file);
                Assert.Contains("<h1>Analysis de-DE</h1>", File.ReadAllText(file));

                // Deletes the selected report, removing it both from the explorer list and from
                // the first automatic task's reports.
                reports.DeleteReportCommand.Execute(null);
                Assert.DoesNotContain(report, reports.ReportsExplorerBarViewModel.AllReports);
                Assert.DoesNotContain(project.AutomaticTasks[0].Reports, r => r.Name == "Analysis de-DE");
                File.Delete(file);
            }
        }

        [Fact]
        public void Report_IsRenderedOnce_FallsBackToXml_AndAFailedRenderOrNoFormatShowsTheCancelledPage()
        {
            var events = new EventAggregator();
            // A fresh cache service and event aggregator keep this test's renders apart from any
            // other.
            var content = new ReportContentViewModel(events, new ReportCacheService(), new FileWrapper());

            var html = new FakeReport(new ReportFormat("HTML", "*.html"), new ReportFormat("XML", "*.xml"));
            Select(events, () => content.SelectedReport = html);
            // The file is deleted and the same report selected again. Rendered still lists a
            // single HTML call, so the second file comes from the cache, not from a new render.
            File.Delete(content.ReportHtmlUri);
            Select(events, () => content.SelectedReport = html);
            Assert.Equal(new[] { "HTML" }, html.Rendered.ToArray());
            // HTML is chosen over XML when both are offered.
            Assert.Equal("HTML report", File.ReadAllText(content.ReportHtmlUri));
            File.Delete(content.ReportHtmlUri);

            // With only XML offered, the XML rendering is written to the HTML file.
            var xml = new FakeReport(new ReportFormat("XML", "*.xml"));
            Select(events, () => content.SelectedReport = xml);
            Assert.Equal("XML report", File.ReadAllText(content.ReportHtmlUri));
            File.Delete(content.ReportHtmlUri);

            // A throwing renderer still produces a file, named after the report's Guid, holding
            // the cancelled page.
            var failing = new FakeReport(new ReportFormat("HTML", "*.html")) { Fails = true };
            Select(events, () => content.SelectedReport = failing);
            Assert.Contains("Report loading cancelled.", File.ReadAllText(content.ReportHtmlUri));
            Assert.Contains(failing.Guid.ToString(), content.ReportHtmlUri);
            File.Delete(content.ReportHtmlUri);

            // A report with neither an HTML nor an XML format gets the cancelled page too.
            var pdfOnly = new FakeReport(new ReportFormat("PDF", "*.pdf"));
            Select(events, () => content.SelectedReport = pdfOnly);
            // With no HTML or XML format, loading ends and the cancelled page is written.
            Assert.False(content.IsReportLoading);
            Assert.Contains("Report loading cancelled.", File.ReadAllText(content.ReportHtmlUri));
            File.Delete(content.ReportHtmlUri);
        }

        /// <summary>
        /// Records each format it is asked to render and returns the format's name followed by "
        /// report" as UTF-8 bytes, or throws when Fails is set. Its Guid is new for each instance,
        /// so each fake gets its own file name.
        /// </summary>
        private sealed class FakeReport : IReport
        {
            public FakeReport(params ReportFormat[] formats)
            {
                AvailableFormats = formats;
            }

            public System.Collections.Generic.List<string> Rendered { get; } = new System.Collections.Generic.List<string>();

            public bool Fails { get; set; }

            public Guid Guid { get; } = Guid.NewGuid();
            public string Name => "Fake";
            public IAutomaticTask Task => null;
            public ITaskTemplate TaskTemplate => null;
            public ILanguageDirection LanguageDirection => null;
            public ReportFormat[] AvailableFormats { get; }

            public byte[] RenderReport(ReportFormat format)
            {
                if (Fails)
                {
                    throw new InvalidOperationException("renderer failed");
                }
                Rendered.Add(format.Name);
                return Encoding.UTF8.GetBytes(format.Name + " report");
            }

            public void Delete()
            {
            }
        }
    }
}
