/*
 * Tests how DragDropFileOpeningStrategy routes dropped file paths. One test resolves the strategy
 * from a started studio and drops a project file on it. The other builds the strategy directly
 * over recording fakes that all append to one shared list, so the order of welcome, package and
 * project calls can be asserted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.UI.Start.Splash;
using MideLix.ProjectManagement.UI.Helpers;
using Xunit;

namespace MideLix.ProjectManagement.UI.Tests
{
    /// <summary>
    /// Files dropped on the manager view: a project file opens the project, a package the package wizard, other files
    /// the welcome files dialog.
    /// </summary>
    public class DragDropTests
    {
        [Fact]
        public void DroppedProjectFile_OpensTheProject()
        {
            using (var studio = new ManagerStudio())
            {
                // Open reports the opened project through its out parameter.
                studio.Container.GetInstance<IDragDropFileOpeningStrategy>().Open(new[] { "/projects/alpha.sdlproj" }, out var project);
                Assert.Equal("alpha", project.Name);
            }
        }

        [Fact]
        public void DroppedFiles_AreOpenedByTheirCommonExtension_AndNothingOpensForMixedOnes()
        {
            var calls = new List<string>();
            var welcome = new FakeWelcomeProxy(calls);
            // All three recording fakes share one calls list, so the assertion below sees the
            // calls from every service in the order they happened.
            var strategy = new DragDropFileOpeningStrategy(welcome, new FakePackaging(calls), new FakeStudioWindow(), new FakeOpenProject(calls));

            strategy.Open(new[] { "a.sdlppx" }, out var project);
            strategy.Open(new[] { "a.docx", "b.docx" }, out project);
            // Two project files record no call at all, and the mixed pair below records none
            // either, as the expected list shows.
            strategy.Open(new[] { "a.sdlproj", "b.sdlproj" }, out project);
            strategy.Open(new[] { "a.sdlproj", "b.docx" }, out project);

            Assert.Equal(new[] { "package a.sdlppx", "welcome a.docx", "welcome b.docx" }, calls.ToArray());
            // AddExistingFile added both .docx paths, yet the test expects Files to be empty, so
            // the strategy must clear the welcome list after adding them.
            Assert.Empty(welcome.Files);
            // The last Open, given mixed extensions, leaves project null.
            Assert.Null(project);
        }

        private sealed class FakeWelcomeProxy : IWelcomeProxy
        {
            private readonly List<string> _calls;

            public FakeWelcomeProxy(List<string> calls)
            {
                _calls = calls;
            }

            /// <summary>
            /// Files keeps the added paths separately from the shared calls list, for the emptiness
            /// check in the test.
            /// </summary>
            public IList<string> Files { get; } = new List<string>();

            public void AddExistingFile(string path)
            {
                _calls.Add("welcome " + path);
                Files.Add(path);
            }
        }

        private sealed class FakePackaging : IPackagingService
        {
            private readonly List<string> _calls;

            public FakePackaging(List<string> calls)
            {
                _calls = calls;
            }

            /// <summary>
            /// project is set to null, so any Open routed to the package wizard reports no project.
            /// </summary>
            public void ShowModalOpenPackageWizard(IWin32Window owner, string packagePath, out IProject project)
            {
                _calls.Add("package " + packagePath);
                project = null;
            }
        }

        private sealed class FakeOpenProject : IOpenProjectServices
        {
            private readonly List<string> _calls;

            public FakeOpenProject(List<string> calls)
            {
                _calls = calls;
            }

            /// <summary>
            /// Like the package fake, this records the path and hands back no project.
            /// </summary>
            public void OpenSpecificProject(string projectFilePath, out IProject project)
            {
                _calls.Add("project " + projectFilePath);
                project = null;
            }
        }

        /// <summary>
        /// Every member returns an empty or null value, so the strategy gets a window with no
        /// bounds, no owners and no views.
        /// </summary>
        private sealed class FakeStudioWindow : IStudioWindow
        {
            public Rectangle Bounds => Rectangle.Empty;
            public IWin32Window NativeWindow => null;
            public IWin32Window DefaultOwnerWindow => null;
            public IReadOnlyDictionary<string, IView> Views { get; } = new Dictionary<string, IView>();
            public IView ActiveView { get; set; }
        }
    }
}
