/*
 * Drives two collector pages, the licence collector and the rules checker, through PageHost. Each
 * test builds a dictionary of items, lets the host show and run the page, then works the page's
 * controls by name and checks what the page wrote into the store or reported through Finished. The
 * licence tests cover client mode, where Next waits for a server string, and server mode, chosen
 * by FlexDialogueServerMode, where Next waits for a licence file path that is then split into
 * folder and file name. The rules tests write a rules file and an HTML summary template to a fresh
 * temp folder and vary the OS item so that a rule passes or fails.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drarovex.Common;
using Xunit;

namespace Drarovex.Chainer.CommonDialogs.Tests
{
    public class CollectorPageTests
    {
        /// <summary>
        /// Texts keyed by control name; the client-mode test expects the instructions label to show
        /// its entry.
        /// </summary>
        private static Dictionary<string, object> LicenceTexts() => new Dictionary<string, object>
        {
            { "txtFLEXNetServer", "27000@<server>" },
            { "labelFLEXNetInstructions", "Where is the licence?" },
            { "radioButtonFLEXNetServer", "Server" },
            { "radioButtonFLEXNetLicenseFile", "File" },
            { "radioButtonLater", "Later" }
        };

        [Fact]
        public void LicencePage_ClientMode_StoresTheServerOnceOneIsGiven()
        {
            using (var host = new PageHost(new FLEXNetLicenseCollector(), LicenceTexts()))
            {
                // Find searches the page's controls recursively and demands exactly one match, so
                // a renamed control fails the test here.
                var next = host.Find<Button>("nextButton");
                Assert.Equal("Where is the licence?", host.Find<Label>("labelFLEXNetInstructions").Text);
                // With the server box empty Next stays disabled; setting the text alone must
                // enable it, with no further call.
                Assert.False(next.Enabled);

                host.Find<TextBox>("txtFLEXNetServer").Text = "27000@licences";
                Assert.True(next.Enabled);
                // Clicking Next finishes the page: the store then holds FLEXNetServer as true and
                // the typed string as FLEXNetLocation, and Finished records a forwards direction.
                next.PerformClick();

                Assert.Equal(true, host.Store["FLEXNetServer"]);
                Assert.Equal("27000@licences", host.Store["FLEXNetLocation"]);
                Assert.Equal(WorkflowDirection.Forwards, host.Finished.Direction);
            }
        }

        [Fact]
        public void LicencePage_ServerMode_StoresTheLicenceFileAndRefusesABlankOne()
        {
            var items = LicenceTexts();
            // In server mode with an empty FLEXNetServer, the page is expected to preselect the
            // licence file option and keep Next disabled while the file box is blank.
            items["FlexDialogueServerMode"] = true;
            items["FLEXNetServer"] = "";
            using (var host = new PageHost(new FLEXNetLicenseCollector(), items))
            {
                var next = host.Find<Button>("nextButton");
                Assert.True(host.Find<RadioButton>("radioButtonFLEXNetLicenseFile").Checked);
                Assert.False(next.Enabled);

                host.Find<TextBox>("txtFLEXNetLicenseFile").Text = "/licences/site.lic";
                next.PerformClick();

                // The path is stored whole and also split: /licences/site.lic gives the folder
                // /licences and the file name site.lic.
                Assert.Equal("/licences/site.lic", host.Store["FLEXNetLocation"]);
                Assert.Equal("/licences", host.Store["LicenseFileSourceFolder"]);
                Assert.Equal("site.lic", host.Store["LicenseFilename"]);
                Assert.NotNull(host.Finished);
            }
        }

        /// <summary>
        /// Writes rulesXml and a summary template carrying [RulesSummaryTitle] and [ProductName]
        /// tokens into a new temp folder named by a GUID, so tests never share files, and returns
        /// items that point RulesFile and RulesSummaryLocation at them.
        /// </summary>
        private static Dictionary<string, object> Rules(string rulesXml, string os)
        {
            var folder = Path.Combine(Path.GetTempPath(), "rules-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "rules.xml"), rulesXml);
            File.WriteAllText(Path.Combine(folder, "summary.html"),
                "<html><head><title>[RulesSummaryTitle]</title></head><body><h1>[ProductName]</h1></body></html>");
            return new Dictionary<string, object>
            {
                { "OS", os },
                { "ProductName", "Test product" },
                { "RulesSummaryTitle", "Rules summary" },
                { "RulesFile", Path.Combine(folder, "rules.xml") },
                { "RulesSummaryLocation", Path.Combine(folder, "summary.html") }
            };
        }

        /// <summary>
        /// One group with condition true holding two rules: the OS rule passes only when [OS] is
        /// Linux, and the second rule has condition false, so it is skipped even though its test is
        /// false.
        /// </summary>
        private const string OsRules = "<Rules><RuleGroup><Name>System</Name><Condition>true</Condition><ErrorMsg>The system is wrong.</ErrorMsg>" +
                                       "<Rules><Rule><Name>OS</Name><Test>\"[OS]\" == \"Linux\"</Test><ErrorMsg>Needs Linux, not [OS].</ErrorMsg></Rule>" +
                                       "<Rule><Name>Skipped</Name><Condition>false</Condition><Test>false</Test><ErrorMsg>Never.</ErrorMsg></Rule>" +
                                       "</Rules></RuleGroup></Rules>";

        [Fact]
        public void RulesCheck_PassingRulesLetTheUserGoOn()
        {
            using (var host = new PageHost(new RulesChecker(), Rules(OsRules, "Linux")))
            {
                // Passing rules leave Next enabled and details hidden, and the page does not
                // finish on its own, so Finished stays null.
                Assert.True(host.Find<Button>("nextButton").Enabled);
                Assert.False(host.Find<Button>("buttonDetails").Visible);
                Assert.Null(host.Finished);
            }
        }

        [Fact]
        public void RulesCheck_FailingRuleStopsTheUserAndFillsTheSummary()
        {
            using (var host = new PageHost(new RulesChecker(), Rules(OsRules, "Windows")))
            {
                Assert.False(host.Find<Button>("nextButton").Enabled);
                Assert.True(host.Find<Button>("buttonDetails").Visible);
                // The list shows the failing group's ErrorMsg, which the test expects with a
                // leading space.
                Assert.Equal(" The system is wrong.", host.Find<ListView>("listView").Items[0].Text);

                host.Find<Button>("buttonDetails").PerformClick();
                // Details opens the summary as a HelpBrowser form, and exactly one must be open.
                // Its title joins ProductName and RulesSummaryTitle. Its HTML is the template with
                // tokens replaced, plus the group name as h2 and the failing rule's message with
                // [OS] filled in, placed before </body>; the skipped rule adds nothing.
                var summary = Application.OpenForms.OfType<HelpBrowser>().Single();
                Assert.Equal("Test product - Rules summary", summary.Text);
                Assert.Equal("<html><head><title>Rules summary</title></head><body><h1>Test product</h1>" +
                             "<h2>System</h2><ul><li>Needs Linux, not Windows.</li></ul></body></html>", summary.HtmlDocument);
                // Closing the browser takes it out of Application.OpenForms, so a later Single()
                // over open HelpBrowser forms still finds just one.
                summary.Close();
            }
        }

        [Fact]
        public void RulesCheck_InvalidRulesFileEndsThePageWithAnError()
        {
            // A group with only a Name: the page finishes during Run with a non-empty TaskError,
            // which Finished captures because the host subscribes before calling Run.
            using (var host = new PageHost(new RulesChecker(), Rules("<Rules><RuleGroup><Name>x</Name></RuleGroup></Rules>", "Linux")))
            {
                Assert.False(host.Finished.Result.TaskError.IsEmpty);
            }
        }
    }
}
