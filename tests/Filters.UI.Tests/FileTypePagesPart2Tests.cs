/*
 * Tests further file type pages and the new file type wizard using SettingsPageTests' Show, Find
 * and RoundTrip, which are imported statically. Most tests show a page on a new bundle, change
 * controls, accept, and then show the page again over the bundle after an XML round trip to check
 * what was saved. A dialog that a button opens modally is answered by OnDialog, which must be
 * armed before the click: the click blocks until the dialog closes, and only the timer's tick,
 * running inside the dialog's message loop, can act on it. The theory hands its rows to a
 * SettingsPageTests instance, so these pages get the same change, save, reload and reset check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Filters.UI.Json.EmbeddedContent;
using Filters.UI.Json.Parser;
using Filters.UI.Yaml.Parser;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using ICSharpCode.SharpZipLib.Zip;
using StudioHost;
using Xunit;
using static Filters.UI.Tests.SettingsPageTests;

namespace Filters.UI.Tests
{
    /// <summary>
    /// The pages of the Office, text, XLIFF, InDesign, JSON and YAML filters and the new file type creators.
    /// </summary>
    public class FileTypePagesPart2Tests
    {
        /// <summary>Answers the next dialog that opens (modal, so it runs from a timer inside its message loop).</summary>
        private static void OnDialog(Action<Form> answer)
        {
            // A snapshot of the forms open before the click. On each tick, the first visible form
            // not in this list is taken to be the dialog.
            var open = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks on the UI thread, so it keeps ticking while a modal
            // dialog pumps its own messages.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !open.Contains(f) && f.Visible);
                if (dialog != null)
                {
                    // Disposed before answering, so the same dialog, or a form the answer opens,
                    // is never answered a second time.
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Unlike Find, this searches any control, such as a dialog or a wizard, rather than a
        /// page's control.
        /// </summary>
        private static T FindIn<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Each row gives the page id, the control to change, and a value for a text or numeric
        /// control. The value is null where the control is toggled, checked or moved to the next
        /// item. For example, "3" is parsed as a decimal for the numeric up-down.
        /// </summary>
        [Theory]
        [InlineData("Regex_CommonSettings", "aLBRemove", null)]
        [InlineData("Regex_EmbeddedContentCommonSettings", "aWarning", null)]
        [InlineData("POFilter_CommonSettings", "segmentUntranslatedSections", null)]
        [InlineData("JavaResourceFilter_CommonSettings", "cb_Unicode", null)]
        [InlineData("JavaResourceFilter_CustomEmbeddedContentSettings", "_enabledCheckBox", null)]
        [InlineData("Icml_CommonSettings", "cbl_FileInfo", null)]
        [InlineData("InxSettings", "cbExtractHyperlinks", null)]
        [InlineData("IDML_CommonSettings", "cb_TrackingChanges", null)]
        [InlineData("Xliff_GeneralSettings", "txNumber", "35")]
        [InlineData("Xliff_WhitespaceSettings", "rdAlwaysNormalize", null)]
        [InlineData("Xliff2_WhitespaceSettings", "rdAlwaysNormalize", null)]
        [InlineData("Xliff2_CommonSettings", "openingStudioState", null)]
        [InlineData("GenericDelimited_GeneralSettings", "numericUpDownSourceCol", "3")]
        [InlineData("TabDelimited_GeneralSettings", "radioButtonComma", null)]
        [InlineData("BilingualExcel_CommonSettings", "sourceTextBox", "C")]
        [InlineData("DocxCommonSettings_2", "checkChangeDateTimeFormat", null)]
        [InlineData("PptxCommonSettings", "cb_MasterViewExtractionType", null)]
        [InlineData("XlsxCommonSettings", "cb_ReadContentByColumn", null)]
        [InlineData("YamlParserSettings", "extractNullCheckBox", null)]
        [InlineData("JsonEmbeddedContentSettings", "checkBoxProcessContextData", null)]
        public void AChangeIsSavedReloadedAndReset(string pageId, string controlName, string value) =>
            new SettingsPageTests().AChangeIsSavedReloadedAndReset(pageId, controlName, value);

        /// <summary>
        /// The YAML embedded content page, whose control reloads from the bundle each time the dialog asks for it.
        /// </summary>
        [Fact]
        public void TheYamlEmbeddedContentChoiceIsSavedReloadedAndReset()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            // First pass: tick the box and accept, which stores the choice in the bundle.
            using (var form = Show("YamlEmbedddedContentSettings", bundle, out var page))
            {
                FindIn<CheckBox>((Control)page.GetControl(), "processEmbeddedContentCheckBox").Checked = true;
                Assert.True(form.Accept());
            }

            using (Show("YamlEmbedddedContentSettings", RoundTrip(bundle), out var page))
            {
                // The checkbox comes from the new page shown over the round-tripped bundle. The
                // same instance is checked again after the reset.
                var checkBox = FindIn<CheckBox>((Control)page.GetControl(), "processEmbeddedContentCheckBox");
                Assert.True(checkBox.Checked);
                page.ResetToDefaults();
                Assert.False(checkBox.Checked);
            }
        }

        /// <summary>
        /// A creator's wizard shows its template's settings pages on the new file type's bundle; Finish saves them.
        /// </summary>
        [Theory]
        [InlineData("RegEx", 2, "aWarning", "Regex_CommonSettings")]
        [InlineData("GenericDelimitedFileTypeCreator", 0, "checkBoxExtractComments", "GenericDelimited_GeneralSettings")]
        public void ACreatorsWizardSavesTheNewFileTypesSettings(string creator, int step, string controlName, string pageId)
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            bool before;
            // The wizard gets a container from Studio.Start, the creator name, an id and the
            // bundle it is to fill.
            using (var wizard = NewFileType.CreateWizard(Studio.Start(), creator, "filetype", bundle))
            {
                wizard.Show();
                // Next must succeed step times to reach the page holding the control. The RegEx
                // creator needs two steps; the delimited one has the control on its first page.
                for (var i = 0; i < step; i++)
                {
                    Assert.True(wizard.Next());
                }
                var checkBox = FindIn<CheckBox>(wizard, controlName);
                // The starting state is recorded, so the test passes whatever the default is, as
                // long as Finish saves the toggled value.
                before = checkBox.Checked;
                checkBox.Checked = !before;
                Assert.True(wizard.Finish());
            }

            // The template's page, opened by id over the saved bundle, must show the toggled
            // value.
            using (Show(pageId, RoundTrip(bundle), out var page))
            {
                Assert.Equal(!before, Find<CheckBox>(page, controlName).Checked);
            }
        }

        /// <summary>
        /// A structure pattern is added only while both patterns are regular expressions and the opening one holds no
        /// line break; the added rule is saved.
        /// </summary>
        [Fact]
        public void TheRegexStructurePatternsTakeOnlyValidExpressions()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            using (var form = Show("Regex_DocumentStructure", bundle, out var page))
            {
                var start = Find<TextBox>(page, "tb_Start");
                var add = Find<Button>(page, "b_Add");
                // "<p(" has an unclosed group, so it is not a valid expression and Add is
                // disabled.
                start.Text = "<p(";
                Assert.False(add.Enabled);
                // In this verbatim string the regex escape for a line break is valid but matches a
                // line break, so Add stays disabled.
                start.Text = @"<p>\n";
                Assert.False(add.Enabled);
                // An escaped backslash followed by n matches the literal text and no line break,
                // so Add is enabled.
                start.Text = @"<p>\\n";
                Assert.True(add.Enabled);
                // A valid opening and closing pair is entered and added, then the form is accepted
                // so the pair is saved.
                start.Text = "<p>";
                Find<TextBox>(page, "tb_End").Text = "</p>";
                add.PerformClick();
                Assert.True(form.Accept());
            }

            using (Show("Regex_DocumentStructure", RoundTrip(bundle), out var page))
            {
                // Exactly one pattern is saved; its first two subitems are the start and end
                // expressions.
                var rule = Find<ListView>(page, "alvExternalPatterns").Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "<p>", "</p>" }, new[] { rule.SubItems[0].Text, rule.SubItems[1].Text });
            }
        }

        /// <summary>
        /// The Excel exclusions take a column through the column dialog only when it is a worksheet column (up to XFD).
        /// </summary>
        [Fact]
        public void AnExcludedColumnMustBeAWorksheetColumn()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            var stayedOpen = new List<bool>();
            using (var form = Show("XlsxExclusionSettings", bundle, out var page))
            {
                // The whole column sequence runs inside the one dialog, which the click on
                // _addColumnButton opens.
                OnDialog(dialog =>
                {
                    // Traced: "" is empty and "1A" does not start with letters, so both leave the
                    // dialog open. "XFE" lies past XFD and stays open. Lowercase "xfd" is accepted
                    // and closes it.
                    foreach (var column in new[] { "", "1A", "XFE", "xfd" })
                    {
                        FindIn<TextBox>(dialog, "columnTextBox").Text = column;
                        FindIn<Button>(dialog, "okButton").PerformClick();
                        // True means the OK click was refused: the dialog is still visible and has
                        // no result.
                        stayedOpen.Add(dialog.Visible && dialog.DialogResult == DialogResult.None);
                    }
                });
                Find<Button>(page, "_addColumnButton").PerformClick();
                Assert.True(form.Accept());
            }

            // The three refusals and the final acceptance, in order.
            Assert.Equal(new[] { true, true, true, false }, stayedOpen);
            using (Show("XlsxExclusionSettings", RoundTrip(bundle), out var page))
            {
                // The accepted column is stored in upper case as "XFD".
                Assert.Equal(new[] { "XFD" }, Find<ListBox>(page, "_columnsListBox").Items.Cast<string>());
            }
        }

        [Fact]
        public void TheYamlPathDialogRefusesAnEmptyOrTakenPath()
        {
            // The second argument reports which paths are already taken; here only "a.b" is.
            using (var form = new AddEditYamlPathForm(null, path => path == "a.b"))
            {
                form.Show();
                // ToArray runs the clicks at once, in order, while the form is shown. A blank path
                // and the taken "a.b" leave DialogResult at None; "c.d" gives OK.
                var results = new[] { " ", "a.b", "c.d" }.Select(path =>
                {
                    FindIn<TextBox>(form, "_pathTextBox").Text = path;
                    FindIn<Button>(form, "_okButton").PerformClick();
                    return form.DialogResult;
                }).ToArray();

                Assert.Equal(new[] { DialogResult.None, DialogResult.None, DialogResult.OK }, results);
                // The rule the form builds carries the accepted path.
                Assert.Equal("c.d", form.GetParserRule().Path);
            }
        }

        /// <summary>
        /// The JSON page adds a rule for a document structure its parser settings give; the rule dialog refuses to
        /// close without a structure.
        /// </summary>
        [Fact]
        public void AJsonEmbeddedContentRuleNeedsAStructure()
        {
            // An empty StructureInfos list leaves no structure to choose, so OK must not close the
            // dialog.
            using (var dialog = new AddEditJsonEmbeddedContentDataForm(JsonPathAttributeDialogMode.Add)
                   { SubContentFileTypeConfigurationIds = new[] { "Html 5" }, StructureInfos = new List<string>(), EmbeddedProcessor = new EmbeddedProcessorRule() })
            {
                // Fills the dialog's combo boxes before it is shown.
                dialog.InitializeComboBoxes(null);
                dialog.Show();
                FindIn<Button>(dialog, "_okButton").PerformClick();
                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }

            var bundle = SettingsUtil.CreateSettingsBundle(null);
            using (var form = Show("JsonEmbeddedContentSettings", bundle, out var page))
            {
                // With context data processing on, the add dialog is answered with OK as it opens.
                // The saved rule then gets the "Paragraph" structure and the first sub content id
                // that Show supplies, "Html 5".
                Find<CheckBox>(page, "checkBoxProcessContextData").Checked = true;
                OnDialog(dialog => FindIn<Button>(dialog, "_okButton").PerformClick());
                Find<Button>(page, "addButton").PerformClick();
                Assert.True(form.Accept());
            }

            using (Show("JsonEmbeddedContentSettings", RoundTrip(bundle), out var page))
            {
                var rule = Find<ListView>(page, "listViewEmbeddedContentProcessors").Items.Cast<ListViewItem>().Single();
                // Text is the structure; subitem 1 is the file type the content is handed to.
                Assert.Equal(new[] { "Paragraph", "Html 5" }, new[] { rule.Text, rule.SubItems[1].Text });
            }
        }

        /// <summary>
        /// Importing an .idml file lists its paragraph styles (from Resources/Styles.xml) once each, as paragraphs.
        /// </summary>
        [Fact]
        public void TheIdmlImportListsTheParagraphStylesOfTheFile()
        {
            // A unique temporary archive with the .idml extension.
            var idml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".idml");
            using (var zip = new ZipOutputStream(File.Create(idml)))
            {
                // The archive holds only Resources/Styles.xml, with three paragraph styles, two of
                // them named "Heading".
                zip.PutNextEntry(new ZipEntry("Resources/Styles.xml"));
                var xml = "<idPkg:Styles xmlns:idPkg=\"http://ns.adobe.com/AdobeInDesign/idml/1.0/packaging\"><RootParagraphStyleGroup>"
                    + "<ParagraphStyle Self=\"p1\" Name=\"Heading\"/><ParagraphStyle Self=\"p2\" Name=\"Body\"/><ParagraphStyle Self=\"p3\" Name=\"Heading\"/>"
                    + "</RootParagraphStyleGroup></idPkg:Styles>";
                // Written as UTF-8. Disposing the ZipOutputStream completes the archive and closes
                // the file before the page reads it.
                var bytes = System.Text.Encoding.UTF8.GetBytes(xml);
                zip.Write(bytes, 0, bytes.Length);
            }

            var bundle = SettingsUtil.CreateSettingsBundle(null);
            try
            {
                using (var form = Show("IDML_DocumentStructure", bundle, out var page))
                {
                    var control = (Control)page.GetControl();
                    // The page's private file dialog is reached by reflection and given the
                    // archive's path as its FileName.
                    var fileDialog = (OpenFileDialog)control.GetType().GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                    fileDialog.FileName = idml;
                    // The next form that opens is accepted through its AcceptButton.
                    OnDialog(dialog => dialog.AcceptButton.PerformClick());
                    Find<Button>(page, "b_Import").PerformClick();
                    Assert.True(form.Accept());
                }
            }
            finally
            {
                // The temporary archive is removed even when the page or an assertion throws.
                File.Delete(idml);
            }

            using (Show("IDML_DocumentStructure", RoundTrip(bundle), out var page))
            {
                var styles = Find<ListView>(page, "lv_Mapping").Items.Cast<ListViewItem>();
                // Traced: Heading, Body, Heading becomes "Heading|Paragraph" and "Body|Paragraph".
                // The repeated name is listed once, in first-seen order.
                Assert.Equal(new[] { "Heading|Paragraph", "Body|Paragraph" }, styles.Select(s => s.Text + "|" + s.SubItems[1].Text));
            }
        }
    }
}
