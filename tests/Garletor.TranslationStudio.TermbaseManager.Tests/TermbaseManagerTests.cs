/*
 * Drives the termbase manager through the studio's container. Actions create and remove termbases,
 * and the management service opens and lists them. The explorer tree mirrors that list, and the
 * import and export job pages run against real SQLite termbase files. Each test gets its own
 * temporary folder, and the user application-data path points into it before the studio starts.
 * Dialogs and confirmations are answered by setting Answer properties on the launcher and message
 * service before the action runs. Dispose closes every open termbase before the folder is deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportJobPage;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using Garletor.Versioning;
using Microsoft.Data.Sqlite;
using StudioHost;
using Xunit;

namespace Garletor.TranslationStudio.TermbaseManager.Tests
{
    /// <summary>
    /// The termbase manager's jobs in the studio as StudioHost starts it (its views need a display: run under Xvfb).
    /// </summary>
    public class TermbaseManagerTests : IDisposable
    {
        /// <summary>
        /// Three concept groups: the first has English "hut" and German "Hütte" with a definition,
        /// the second only French "cabane", the third only English "cabin". The import finds 2
        /// entries and 3 terms, and the export contains "cabin", so the first and third groups are
        /// imported and the French-only one, in a language the termbase lacks, fails.
        /// </summary>
        private const string Mtf = @"<mtf>
  <conceptGrp><concept>7</concept><descripGrp><descrip type=""Definition"">A small house</descrip></descripGrp>
    <languageGrp><language type=""English"" lang=""EN-US""/><termGrp><term>hut</term></termGrp></languageGrp>
    <languageGrp><language type=""German"" lang=""DE-DE""/><termGrp><term>Hütte</term></termGrp></languageGrp></conceptGrp>
  <conceptGrp><languageGrp><language type=""French"" lang=""FR-FR""/><termGrp><term>cabane</term></termGrp></languageGrp></conceptGrp>
  <conceptGrp><languageGrp><language type=""English"" lang=""EN-US""/><termGrp><term>cabin</term></termGrp></languageGrp></conceptGrp>
</mtf>";

        private readonly string _work = Path.Combine(Path.GetTempPath(), "termbaseManagerTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Not read-only: one test restarts the studio and replaces the container.
        /// </summary>
        private IContainer _container;

        public TermbaseManagerTests()
        {
            Directory.CreateDirectory(_work);
            // Set before Studio.Start, so the studio starts with the temporary user folder already
            // in place.
            VersionedPaths.UserAppDataPath = Path.Combine(_work, "user");
            _container = Studio.Start();
        }

        public void Dispose()
        {
            // Termbases are closed first so their files are released before the folder is deleted.
            foreach (var termbase in Service.Termbases)
            {
                termbase.Close();
            }
            Directory.Delete(_work, true);
        }

        /// <summary>
        /// Resolved on each use, so after _container is replaced the service of the new studio is
        /// read.
        /// </summary>
        private ITermbaseManagementService Service => _container.GetInstance<ITermbaseManagementService>();

        private string Path_(string name) => Path.Combine(_work, name);

        /// <summary>
        /// Single throws if the action id is missing or registered twice.
        /// </summary>
        private void RunAction(string id) => _container.GetInstance<IActionService>().Actions.Single(a => a.Id == id).Execute();

        private string CreateTermbase(string name)
        {
            // The concrete launcher is needed to set the answers the create action uses in place
            // of a dialog.
            var launcher = (CreateFileBasedDialogLauncher)_container.GetInstance<ICreateFileBasedDialogLauncher>();
            launcher.AnswerPath = Path_(name);
            launcher.AnswerLanguages = new[] { "en-US", "de-DE" };
            RunAction("CreateTermbaseAction");
            // The path is cleared so a later run of the action gets no answer; a later test shows
            // that run adds nothing.
            launcher.AnswerPath = null;
            return Path_(name);
        }

        private ImportTermsJobViewModel Import(string termbase, string mtfFile)
        {
            var data = new ImportTermsWizardData { TermbaseFilePath = termbase };
            data.SelectedFiles.Add(mtfFile);
            var page = _container.GetInstance<ImportTermsJobViewModel>();
            // The shared data must be set before OnShow, which is when the page takes it up.
            page.SetSharedData(data);
            page.OnShow(true);
            return page;
        }

        [Fact]
        public void CreatesATermbaseThroughTheCreateActionAndListsIt()
        {
            var path = CreateTermbase("Glossary.ttb");
            // With no answer path the second run adds no termbase, so exactly one is listed.
            RunAction("CreateTermbaseAction");

            var termbase = Assert.Single(Service.Termbases);
            Assert.Equal(("Glossary", path), (termbase.Name, termbase.FilePath));
            Assert.Equal(new[] { "English (United States)", "German (Germany)" }, termbase.Languages);
        }

        [Fact]
        public void OpensListsAndRemovesTermbasesThroughTheRepositoryFile()
        {
            var first = CreateTermbase("First.ttb");
            var second = CreateTermbase("Second.ttb");

            // A fresh studio reads the termbases back from the repository file, in the order they
            // were created.
            _container = Studio.Start();
            Assert.Equal(new[] { first, second }, Service.Termbases.Select(t => t.FilePath));
            Service.SelectedTermbase = Service.Termbases[0];
            // The remove action works on the selected termbase and rewrites the repository file
            // without it.
            RunAction("RemoveTermbaseAction");

            Assert.Equal(second, Assert.Single(Service.Termbases).FilePath);
            Assert.Contains(second, File.ReadAllText(CommonPaths.TermbasesRepositoryPath));
            Assert.DoesNotContain(first, File.ReadAllText(CommonPaths.TermbasesRepositoryPath));
        }

        [Fact]
        public void RefusesBlankMissingNonTtbAndDuplicateTermbasesAndKeepsOneTheUserDoesNotRemove()
        {
            var path = CreateTermbase("Glossary.ttb");
            File.WriteAllText(Path_("Glossary.txt"), "");

            // A blank path throws, while a missing or non-.ttb file returns null; reopening an
            // open termbase returns the same instance and adds no second entry.
            Assert.Throws<ArgumentException>(() => Service.OpenFileBasedTermbase(" "));
            Assert.Null(Service.OpenFileBasedTermbase(Path_("Missing.ttb")));
            Assert.Null(Service.OpenFileBasedTermbase(Path_("Glossary.txt")));
            Assert.Same(Service.Termbases[0], Service.OpenFileBasedTermbase(path));
            Assert.Single(Service.Termbases);

            ((MessageService)_container.GetInstance<IMessageService>()).Answer = Buttons.No;
            Assert.False(Service.RemoveTermbase(Service.Termbases[0]));
            Assert.False(Service.RemoveTermbase(null));
            Assert.Single(Service.Termbases);
        }

        [Fact]
        public void TheExplorerTreeShowsTheOpenTermbasesAndDropsARemovedOne()
        {
            CreateTermbase("Beta.ttb");
            CreateTermbase("Alpha.ttb");
            // The tree is the single TreeView inside the first child of the view's explorer
            // control.
            var tree = ((Control)_container.GetInstance<IStudioWindow>().Views["TermbaseManagerView"].GetExplorerBarControl()).Controls[0].Controls.OfType<TreeView>().Single();

            // The nodes under the first root are sorted by name: Alpha comes before Beta although
            // Beta was created first.
            Assert.Equal(new[] { "Alpha", "Beta" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Service.RemoveTermbase(Service.Termbases.Single(t => t.Name == "Alpha"));
            Assert.Equal(new[] { "Beta" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void TheExplorerTreeSelectsAnOpenedTermbaseAloneAndFollowsTheSelectionAfterAnotherIsRemoved()
        {
            CreateTermbase("Beta.ttb");
            CreateTermbase("Alpha.ttb");
            CreateTermbase("Gamma.ttb");
            // The termbase created last becomes the selected one.
            Assert.Equal("Gamma", Service.SelectedTermbase?.Name);

            var tree = ((Control)_container.GetInstance<IStudioWindow>().Views["TermbaseManagerView"].GetExplorerBarControl()).Controls[0].Controls.OfType<TreeView>().Single();
            // Reading Handle creates the tree's window, so setting SelectedNode below behaves as
            // it does in a shown window.
            Assert.NotEqual(IntPtr.Zero, tree.Handle);
            Service.RemoveTermbase(Service.Termbases.Single(t => t.Name == "Beta"));
            // With Beta removed, the first node is Alpha, and selecting it in the tree updates the
            // service's selection.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            Assert.Equal("Alpha", Service.SelectedTermbase?.Name);
        }

        [Fact]
        public void ImportCountsTheImportedAndFailedConcepts()
        {
            var path = CreateTermbase("Glossary.ttb");
            File.WriteAllText(Path_("terms.xml"), Mtf);

            var page = Import(path, Path_("terms.xml"));

            Assert.True(page.Submit());
            Assert.Contains("terms.xml: 2 entries imported, 1 failed", page.Messages);
            var termbase = new SQLFileBasedTermbase();
            Assert.True(termbase.Open(path));
            Assert.Equal((2, 3), (termbase.GetEntriesCount(), termbase.GetTermsCount()));
            termbase.Close();

            var missing = Import(path, Path_("missing.xml"));
            Assert.False(missing.Submit());
            // A missing file makes Submit return false and leaves the reason in JobError.
            Assert.StartsWith("Import of missing.xml failed", missing.JobError.Message);
        }

        [Fact]
        public void ExportWritesTheFileAndMediaFolderAndMovesThemToTheOutput()
        {
            var path = CreateTermbase("Glossary.ttb");
            File.WriteAllText(Path_("terms.xml"), Mtf);
            Import(path, Path_("terms.xml"));
            // With Pooling=False, disposing the connection closes the file, so the export below
            // sees the inserted row.
            using (var connection = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // SQLite's x'' literal stores these four bytes as a blob named hut.png for concept
                // 1; the export must write them back unchanged.
                command.CommandText = "INSERT INTO mtBlobs (ConceptId, Blob, Name) VALUES (1, x'89504E47', 'hut.png')";
                command.ExecuteNonQuery();
            }

            var page = _container.GetInstance<ExportTermsJobViewModel>();
            page.SetSharedData(new ExportTermsWizardData { TermbaseFilePath = path, TermbaseName = "Glossary", OutputFilePath = Path_("out/Result.xml") });
            page.OnShow(true);

            Assert.True(page.Submit());
            // The export is written into a folder named after the output file: "out/Result.xml"
            // ends up as "out/Result/Result.xml" with media in "out/Result/media_Result".
            Assert.Contains("<term>cabin</term>", File.ReadAllText(Path_("out/Result/Result.xml")));
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(Path_("out/Result/media_Result/hut.png")));
            // Nothing named after the termbase is left in the working folder once the output has
            // been moved.
            Assert.False(File.Exists(Path_("Glossary.xml")) || Directory.Exists(Path_("media_Glossary")));
        }
    }
}
