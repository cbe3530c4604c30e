/*
 * Tests the terminology provider against a small TBX termbase written to a unique temp file for
 * each test instance and deleted on dispose. Each test builds a file-based project and adds
 * termbase entries whose SettingsXML carries a path. It asks the provider for the project's
 * default termbase URI along with its depth and minimum match, then looks up term entries for an
 * en-US to de-DE segment. The assertions fix which source terms match, how translations keep their
 * status notes, and which language set wins when regional variants compete.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace DorneRix.Drarovex.Terminology.API.Tests
{
    public class TerminologyProviderTests : IDisposable
    {
        /// <summary>
        /// The GUID gives every test instance its own termbase. xUnit constructs the class once per
        /// test, so no test shares or deletes another's file.
        /// </summary>
        private readonly string _termbase = Path.Combine(Path.GetTempPath(), "termbase_" + Guid.NewGuid().ToString("N") + ".tbx");
        private readonly TerminologyProvider _provider = new TerminologyProvider();

        public TerminologyProviderTests()
        {
            // The test cases rely on these entries. Entry 1 has a preferred and a forbidden de-DE
            // term. Entry 2 has prince, which the segments never contain. Entry 3 has a language
            // set tagged only de. Entry 4 has a de-AT set before its de-DE set.
            File.WriteAllText(_termbase,
                "<martif type=\"TBX\" xml:lang=\"en\"><text><body>"
                + "<termEntry id=\"1\"><langSet xml:lang=\"en-US\"><tig><term>printer</term></tig></langSet>"
                + "<langSet xml:lang=\"de-DE\"><tig><term>Drucker</term><termNote type=\"Status\">Preferred</termNote></tig>"
                + "<tig><term>Printer</term><termNote type=\"Status\">Forbidden</termNote></tig></langSet></termEntry>"
                + "<termEntry id=\"2\"><langSet xml:lang=\"en-US\"><tig><term>prince</term></tig></langSet>"
                + "<langSet xml:lang=\"de-DE\"><tig><term>Prinz</term></tig></langSet></termEntry>"
                + "<termEntry id=\"3\"><langSet xml:lang=\"en-US\"><tig><term>paper tray</term></tig></langSet>"
                + "<langSet xml:lang=\"de\"><tig><term>Papierfach</term></tig></langSet></termEntry>"
                + "<termEntry id=\"4\"><langSet xml:lang=\"en-US\"><tig><term>cabinet</term></tig></langSet>"
                + "<langSet xml:lang=\"de-AT\"><tig><term>Kasten</term></tig></langSet>"
                + "<langSet xml:lang=\"de-DE\"><tig><term>Schrank</term></tig></langSet></termEntry>"
                + "</body></text></martif>");
        }

        public void Dispose() => File.Delete(_termbase);

        [Fact]
        public void FindsTheTermsOfTheProjectsTermbaseInASegment()
        {
            var project = new FileBasedProject("project.sdlproj");
            var configuration = project.GetTermbaseConfiguration();
            // The disabled termbase comes first in the list, so the default URI has to come from
            // the enabled one rather than from the first entry.
            configuration.Termbases.Add(new Termbase { Enabled = false, SettingsXML = "<TermbaseSettings><Path>other.tbx</Path></TermbaseSettings>" });
            configuration.Termbases.Add(new Termbase { Enabled = true, SettingsXML = "<TermbaseSettings><Path>" + _termbase + "</Path></TermbaseSettings>" });

            var uri = _provider.GetDefaultTermbaseUri(project, out int depth, out int minimumMatch);
            var entries = _provider.GetTermEntries(uri, depth, minimumMatch, "en-US", "de-DE", "Load the printers and check the paper tray.");

            // The segment says printers, so matching must accept that form of printer while prince
            // stays out. Paper tray finds Papierfach through a language set tagged de, so plain de
            // serves the de-DE target.
            Assert.Equal(new[] { "paper tray", "printer" }, entries.Select(e => e.Text).OrderBy(t => t));
            var printer = entries.Single(e => e.Text == "printer");
            // Both de-DE terms of entry 1 come back in file order. Each keeps its Status note as
            // the IsPreferred or IsForbidden flag checked below.
            Assert.Equal(new[] { "Drucker", "Printer" }, printer.Terms.Select(t => t.Translation));
            Assert.All(printer.Terms, t => Assert.Equal("printer", t.Source));
            Assert.True(printer.Terms[0].IsPreferred);
            Assert.True(printer.Terms[1].IsForbidden);
            Assert.Equal("Papierfach", entries.Single(e => e.Text == "paper tray").Terms.Single().Translation);
        }

        [Fact]
        public void TakesTheTermsOfTheExactTargetLocaleOverAnotherRegionalVariant()
        {
            var project = new FileBasedProject("project.sdlproj");
            project.GetTermbaseConfiguration().Termbases.Add(new Termbase { Enabled = true, SettingsXML = "<TermbaseSettings><Path>" + _termbase + "</Path></TermbaseSettings>" });
            var uri = _provider.GetDefaultTermbaseUri(project, out int depth, out int minimumMatch);

            // Entry 4 lists de-AT before de-DE, yet the only term returned is Schrank, so the
            // exact locale wins regardless of order in the file.
            var entry = _provider.GetTermEntries(uri, depth, minimumMatch, "en-US", "de-DE", "Open the cabinet.").Single();

            Assert.Equal("Schrank", entry.Terms.Single().Translation);
        }
    }
}
