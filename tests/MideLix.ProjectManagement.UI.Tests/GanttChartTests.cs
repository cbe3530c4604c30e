/*
 * Drives the Gantt chart view model inside a started studio. Projects reach the chart through a
 * published ProjectsFilteredEvent carrying the cards, and selection through
 * SelectedProjectChangedEvent. Saving is checked by reading the studio's temp projects JSON file.
 * Pump lets the WPF dispatcher run for a set time, so that a delayed save can fire on the test
 * thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.ViewModel;
using Xunit;

namespace MideLix.ProjectManagement.UI.Tests
{
    /// <summary>
    /// The Gantt chart: a due date moved on the chart is saved to its project two seconds after the last change.
    /// </summary>
    public class GanttChartTests
    {
        /// <summary>
        /// Runs a nested dispatcher loop until a one-shot timer ticks after the given time.
        /// Meanwhile, timer-driven work queued on this thread gets to run.
        /// </summary>
        private static void Pump(TimeSpan time)
        {
            var frame = new DispatcherFrame();
            var timer = new DispatcherTimer { Interval = time };
            timer.Tick += (sender, e) =>
            {
                // The timer stops on its first tick, so it never fires again after the frame ends.
                timer.Stop();
                frame.Continue = false;
            };
            timer.Start();
            Dispatcher.PushFrame(frame);
        }

        [Fact]
        public void MovedDueDate_IsSavedAfterTheDelay_AndMovingAnotherProjectSavesThePendingOneAtOnce()
        {
            using (var studio = new ManagerStudio())
            {
                var chart = (ProjectGanttChartViewModel)studio.Container.GetInstance<IProjectGanttChartViewModel>();
                studio.Events.Publish(new ProjectsFilteredEvent(studio.Cards(), null));
                // Zeta, the one project without a dueDate in the JSON, is not among the items.
                Assert.Equal(new[] { "Lab Project", "alpha" }, chart.Items.Select(i => i.Name).ToArray());

                chart.Items[0].DueDate = new DateTime(2025, 5, 1);
                // Right after the change the file holds no new date. Pumping for 2.5 seconds lets
                // the two-second delay pass.
                Assert.DoesNotContain("2025-05-01", File.ReadAllText(studio.ProjectsFile));
                Pump(TimeSpan.FromSeconds(2.5));
                Assert.Contains("2025-05-01", File.ReadAllText(studio.ProjectsFile));

                chart.Items[0].DueDate = new DateTime(2025, 6, 1);
                chart.Items[1].DueDate = new DateTime(2025, 7, 1);
                // Lab Project's June date is still pending when alpha changes, so June is written
                // at once without pumping. alpha then becomes the card waiting to be saved.
                Assert.Contains("2025-06-01", File.ReadAllText(studio.ProjectsFile));
                Assert.Equal("alpha", chart.ProjectCardToSave.Name);
            }
        }

        [Fact]
        public void ClearingTheProjectSelection_UnmarksTheChartItem()
        {
            using (var studio = new ManagerStudio())
            {
                var chart = (ProjectGanttChartViewModel)studio.Container.GetInstance<IProjectGanttChartViewModel>();
                studio.Events.Publish(new ProjectsFilteredEvent(studio.Cards(), null));
                studio.Events.Publish(new SelectedProjectChangedEvent(new List<IProject> { studio.Project("alpha") }));
                Assert.True(chart.Items.Single(i => i.Name == "alpha").IsSelected);

                studio.Events.Publish(new SelectedProjectChangedEvent(new List<IProject>()));
                Assert.DoesNotContain(chart.Items, i => i.IsSelected);
            }
        }
    }
}
