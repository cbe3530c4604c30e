/*
 * Tests the preview registry and its controllers in three ways. It checks which controller type
 * each preview id builds. It checks how segment ids pass between editor and internal preview. It
 * checks how external previews start a program on a file. Each test instance gets its own
 * temporary folder, created in the constructor and deleted in Dispose, and a registry from a
 * started studio. Controllers and controls that would start the WebView2 runtime are assembled by
 * reflection, so that runtime is never needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Preview.UI.Controllers.External;
using Garletor.TranslationStudio.Preview.UI.Controllers.Internal;
using Garletor.TranslationStudio.Preview.UI.Services;
using StudioHost;
using Xunit;

namespace Garletor.TranslationStudio.Preview.UI.Tests
{
    public class PreviewTests : IDisposable
    {
        /// <summary>
        /// The GUID's "N" form has no hyphens; a new one per test instance keeps tests' folders
        /// apart.
        /// </summary>
        private readonly string _work = Path.Combine(Path.GetTempPath(), "previewTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The field initialiser runs before the constructor, so the studio is started before the
        /// folder exists.
        /// </summary>
        private readonly IPreviewRegistry _registry = Studio.Start().GetInstance<IPreviewRegistry>();

        public PreviewTests()
        {
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            // A recursive delete also removes the ".out.html" and ".html" files the tests leave
            // beside their documents.
            Directory.Delete(_work, true);
        }

        [Fact]
        public void RegistryBuildsTheControllerOfEachIdAndNoneForAnUnknownId()
        {
            // Many ids share one controller type; every id is checked, not only one per type.
            var expected = new Dictionary<string, Type>
            {
                { "HtmlSingleFilePreview", typeof(WebView2InternalPreviewController) },
                { "Html", typeof(WebView2InternalPreviewController) },
                { "HtmlInternal", typeof(WebView2InternalPreviewController) },
                { "InternalRealtimeNavigableBrowser", typeof(WebView2InternalPreviewController) },
                { "InternalPreviewControl", typeof(WebView2InternalPreviewController) },
                { "InternalNavigablePreview", typeof(WebView2InternalPreviewController) },
                { "InternalPreview", typeof(WebView2InternalPreviewController) },
                { "HtmlSinglePreview", typeof(WebView2InternalPreviewController) },
                { "InternalVideoPreviewControl", typeof(WebView2InternalPreviewController) },
                { "InternalNavigableBrowser", typeof(WebView2InternalPreviewController) },
                { "HtmlSideBySidePreview", typeof(WebView2SideBySidePreviewController) },
                { "HtmlSideBySide", typeof(WebView2SideBySidePreviewController) },
                { "InternalRealtimeSideBySideBrowser", typeof(WebView2SideBySidePreviewController) },
                { "SideBySidePreviewControl", typeof(WebView2SideBySidePreviewController) },
                { "SideBySidePreview", typeof(WebView2SideBySidePreviewController) },
                { "InternalNavigableSideBySideBrowser", typeof(WebView2SideBySidePreviewController) },
                { "VisioRealtimeSideBySideBrowser", typeof(VisioSideBySidePreviewController) },
                { "ExternalPreview", typeof(ExternalPreviewController) },
                { "ExternalBrowser", typeof(ExternalPreviewController) },
                { "ExternalPreviewDde", typeof(ExternalPreviewController) },
                { "ExternalHtml", typeof(HtmlExternalPreviewController) },
            };

            foreach (var entry in expected)
            {
                // Where building fails with FileTypeSupportException, the catch still proves the
                // right type was chosen, since its constructor appears in the stack trace.
                try
                {
                    Assert.Equal(entry.Value, _registry.BuildPreview(entry.Key).GetType());
                }
                catch (FileTypeSupportException exception)
                {
                    // Without WebView2's runtime the controller's control fails to start it.
                    Assert.Contains(entry.Value.FullName + "..ctor", exception.StackTrace);
                }
            }
            // "SideBySide" is not a registered id: the registry returns null rather than throwing.
            Assert.Null(_registry.BuildPreview("SideBySide"));
        }

        [Fact]
        public void SegmentIdsPassBetweenEditorAndPreview()
        {
            var control = WithoutWebViewRuntime<WebView2InternalPreviewControl>();
            // GetUninitializedObject skips the controller's constructor entirely; the next line
            // sets _control directly, the field the rest of the test relies on.
            var controller = (WebView2InternalPreviewController)FormatterServices.GetUninitializedObject(typeof(WebView2InternalPreviewController));
            typeof(WebView2InternalPreviewController).GetField("_control", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, control);
            var file = Path.Combine(_work, "doc.html");
            File.WriteAllText(file, "<html></html>");
            controller.PreviewFile = new TempFileManager(file);
            // Refresh is what produces the file + ".out.html" asserted at the end of the test.
            controller.Refresh();
            SegmentReference selected = null;
            controller.SegmentSelected += (sender, e) => selected = e.Segment;

            // The id sent to the control joins paragraph unit and segment id: "p12" and "3" give
            // "p12DELIMITER3", and the file id is not part of it.
            controller.NavigateToSegment(new SegmentReference(new FileId("f1"), new ParagraphUnitId("p12"), new SegmentId("3")));
            Assert.Equal("p12DELIMITER3", typeof(WebView2InternalPreviewControl).GetField("_selectedElementId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control));

            // The string carries no file id, yet the reported segment has "f1", the file id of the
            // segment navigated to above; "p7DELIMITER45" splits into "p7" and "45".
            control.SelectSegmentFromPreview("p7DELIMITER45");
            Assert.Equal(("f1", "p7", "45"), (selected.FileId.Id, selected.ParagraphUnitId.Id, selected.SegmentId.Id));
            Assert.True(File.Exists(file + ".out.html"));
        }

        [Fact]
        public void ExternalPreviewsStartTheProgramWithTheirArgumentsOnTheFile()
        {
            var file = Path.Combine(_work, "doc.docx");
            File.WriteAllText(file, "text");

            var dde = (ExternalPreviewController)_registry.BuildPreview("ExternalPreviewDde");
            // /bin/echo exits at once, so WaitForExit returns quickly; only the start info is
            // checked, not the output.
            dde.ApplicationPath = "/bin/echo";
            dde.PreviewFile = new TempFileManager(file);
            var process = dde.Launch();
            process.WaitForExit();
            // The DDE preview passes "/x" and then the quoted file path.
            Assert.Equal(("/bin/echo", $"/x \"{file}\""), (process.StartInfo.FileName, process.StartInfo.Arguments));

            var html = (ExternalPreviewController)_registry.BuildPreview("ExternalHtml");
            html.ApplicationPath = "/bin/echo";
            html.PreviewFile = new TempFileManager(file);
            process = html.Launch();
            process.WaitForExit();
            // The HTML preview launches on a copy named file + ".html", quoted, and the copy
            // exists while the preview is open.
            Assert.Equal($"\"{file}.html\"", process.StartInfo.Arguments);
            Assert.True(File.Exists(file + ".html"));

            // The controller deletes the copy it launched; the preview file stays with its own manager.
            html.Dispose();
            Assert.False(File.Exists(file + ".html"));
            Assert.True(File.Exists(file));
        }

        /// <summary>
        /// The control as its constructor builds it, short of starting WebView2, which needs its Windows runtime.
        /// </summary>
        private static T WithoutWebViewRuntime<T>() where T : UserControl
        {
            // The object is created without running T's constructor, so nothing tries to start
            // WebView2.
            var control = (T)FormatterServices.GetUninitializedObject(typeof(T));
            // UserControl's parameterless constructor is run on the bare object first, so the base
            // control state exists before child controls are added.
            typeof(UserControl).GetConstructor(Type.EmptyTypes).Invoke(control, null);
            // InitializeComponent then builds the child controls and fields the tests read or call
            // through.
            typeof(T).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
            return control;
        }
    }
}
