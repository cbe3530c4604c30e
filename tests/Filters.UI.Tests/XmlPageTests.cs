/*
 * Tests the XML file type settings pages through the options dialog. Each test shows a page with
 * Show, works its controls by name with Find, accepts the form, and reads the saved settings back
 * from RoundTrip of the bundle. DialogAnswers gives the message boxes and small dialogs a page
 * opens the answers that Type and Press describe, and keeps their titles, so a test can count and
 * check what was asked. Load reads one settings class from a bundle under the "filetype" id that
 * the tests also save under. The last test runs XmlRules.Import on a temporary file and checks the
 * parser and detection rules it builds.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI.QuickTagsUI;
using Filters.UI.Xml2.Detection;
using Filters.UI.Xml2.FileTypeCreator;
using Filters.UI.Xml2.ImportRules;
using Filters.UI.Xml2.NamespaceMapping;
using Filters.UI.Xml2.Parser;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using StudioHost;
using Xunit;
using static Filters.UI.Tests.DialogAnswers;
using static Filters.UI.Tests.SettingsPageTests;

namespace Filters.UI.Tests
{
    /// <summary>
    /// The XML 2 pages (and the derived file types' pages) as the options dialog drives them, and the rule import page.
    /// </summary>
    public class XmlPageTests
    {
        /// <summary>
        /// Fills a new settings object from the bundle under the fixed "filetype" id, the same id
        /// the tests save under.
        /// </summary>
        private static T Load<T>(ISettingsBundle bundle) where T : Garletor.FileTypeSupport.Framework.Core.Settings.FileTypeSettingsBase, new()
        {
            var settings = new T();
            settings.PopulateFromSettingsBundle(bundle, "filetype");
            return settings;
        }

        /// <summary>
        /// Anything that is not a CheckBox is cast to RadioButton, so only those two control types
        /// may be passed.
        /// </summary>
        private static bool IsChecked(Control button) => button is CheckBox checkBox ? checkBox.Checked : ((RadioButton)button).Checked;

        [Theory]
        [InlineData("Xml_2_ValidationSettings", "_checkBox_ValidateDuringTranslation")]
        [InlineData("Xml_2_WhitespaceNormalization", "_alwaysPreserve")]
        [InlineData("Xml_2_EmbedddedContentProcessor", "processEmbeddedContentCheckBox")]
        [InlineData("Xml_2_EmbedddedContentProcessor", "processCdataRadioBtn")]
        public void AChangeIsSavedReloadedAndReset(string pageId, string buttonName)
        {
            // Every case starts from a fresh bundle, so the first state read is the page's
            // default, which the reset is later compared against.
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            bool before;
            using (var form = Show(pageId, bundle, out var page))
            {
                var button = Find<Control>(page, buttonName);
                before = IsChecked(button);
                // A check box is toggled. A radio button can only be switched on, so the radio
                // buttons named in the inline data must start off for the change to show.
                if (button is CheckBox checkBox)
                {
                    checkBox.Checked = !checkBox.Checked;
                }
                else
                {
                    ((RadioButton)button).Checked = true;
                }
                // Accept returns true when the page's values pass and are saved into the bundle.
                Assert.True(form.Accept());
            }

            // Reopened on the round-tripped bundle: the changed value must persist, and a reset
            // must bring back the value read before the change.
            using (Show(pageId, RoundTrip(bundle), out var page))
            {
                Assert.NotEqual(before, IsChecked(Find<Control>(page, buttonName)));
                page.ResetToDefaults();
                Assert.Equal(before, IsChecked(Find<Control>(page, buttonName)));
            }
        }

        /// <summary>
        /// Add rule: an empty XPath is refused (under Mono the dialog then closes as cancelled, as Mono ends a dialog
        /// whose OK handler sets DialogResult back to None), a prefixed one is taken and its unmapped prefix gets the URI
        /// asked for; both are saved, show again and go on a reset.
        /// </summary>
        [Fact]
        public void AnXPathRuleIsCheckedAddedAndItsPrefixMapped()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            using (var form = Show("Xml_2_ParserSettings", bundle, out var page))
            {
                var grid = Find<DataGridView>(page, "listItemsGrid");
                var add = Find<Button>(page, "buttonAddRule");
                // The first answer types a blank XPath and presses OK. The second presses OK on
                // the refusal message, which is why the refusal is the second title.
                using (var answers = new DialogAnswers(Type("_xPathTextBox", " ", "OK"), Press("OK")))
                {
                    add.PerformClick();
                    Assert.Equal("Invalid Input", answers.Titles[1]);
                    // A refused XPath adds no row to the grid.
                    Assert.Equal(0, grid.Rows.Count);
                }
                // Prefix p is not mapped, so adding the rule opens a second dialog that asks for
                // its URI. The two titles show that both dialogs opened.
                using (var answers = new DialogAnswers(Type("_xPathTextBox", "//p:item", "OK"), Type("_uriTextBox", "urn:p", "OK")))
                {
                    add.PerformClick();
                    Assert.Equal(2, answers.Titles.Count);
                }
                Assert.True(form.Accept());
            }

            var stored = RoundTrip(bundle);
            // The rule and the new prefix mapping are saved into the parser settings and the
            // namespace settings of the same bundle.
            Assert.Equal(new[] { "//p:item" }, Load<XmlParserSettings>(stored).TranslateRules.Select(r => r.XPathSelector));
            Assert.Equal(new[] { "p=urn:p" }, Load<XmlNamespaceSettings>(stored).Namespaces.Select(n => n.Prefix + "=" + n.Uri));
            using (Show("Xml_2_ParserSettings", stored, out var page))
            {
                var grid = Find<DataGridView>(page, "listItemsGrid");
                // The saved rule shows in the first cell of the first row, and a reset empties the
                // grid.
                Assert.Equal("//p:item", grid.Rows[0].Cells[0].Value);
                page.ResetToDefaults();
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        /// <summary>
        /// After an import that included an old filter settings file, the rules grid gets the notification column, a
        /// rule whose prefix is not mapped gets its message and icon, and the grid's paints ask once to review them.
        /// </summary>
        [Fact]
        public void RulesImportedWithOldFilterSettingsGetTheirNotifications()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            var parser = new XmlParserSettings();
            // The rule uses prefix p while the namespace settings given to the control below are
            // empty, so p is unmapped and the rule should get a notification.
            parser.TranslateRules.Add(new XmlParserTranslateRule("//p:item", "yes", "yes", null));
            parser.SaveToSettingsBundle(bundle, "filetype");
            var context = new EventContext();
            using (var form = new Form())
            using (var control = new ParserRulesControl(bundle, context) { NamespaceSettings = new XmlNamespaceSettings(), Dock = DockStyle.Fill })
            using (var answers = new DialogAnswers(Enumerable.Repeat(Press("OK"), 10).ToArray()))
            {
                form.Controls.Add(control);
                form.Show();
                // The import event is raised directly on the shared context with
                // ImportedOldFilterSettings set, as the import page would raise it.
                context.RulesImported(context, new RulesEventArgs { FileTypeDefinitionId = "filetype", ImportedOldFilterSettings = true });

                var grid = (DataGridView)control.Controls.Find("listItemsGrid", true).Single();
                // The notification column is an image column inserted first.
                Assert.IsType<DataGridViewImageColumn>(grid.Columns[0]);
                var rule = ((BindingSource)grid.DataSource).List.Cast<ParserRule>().Single();
                Assert.NotEmpty(rule.Message);
                Assert.NotNull(rule.InfoImage);

                // Pumps window messages for two seconds so the shown form paints the grid several
                // times. The one title afterwards shows the review prompt was asked only once.
                for (var until = System.DateTime.Now.AddSeconds(2); System.DateTime.Now < until; System.Threading.Thread.Sleep(20))
                {
                    Application.DoEvents();
                }
                Assert.Single(answers.Titles);
            }
        }

        /// <summary>A removed detection rule stays removed; a rule given twice is refused; a reset brings the defaults back.</summary>
        [Fact]
        public void ADetectionRuleIsRemovedAndADuplicateRefused()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            using (var form = Show("DocBook_2_FileTypeDetectionSettings", bundle, out var page))
            {
                // The DocBook page's default rules are "book" then "article", as the reset check
                // below expects.
                var grid = Find<DataGridView>(page, "detectionRulesGrid");
                grid.ClearSelection();
                // Selects the first rule, "book", for removal.
                grid.Rows[0].Selected = true;
                Find<Button>(page, "removeButton").PerformClick();
                Assert.True(form.Accept());
            }

            // Only "article" is left after saving and reloading.
            Assert.Equal(new[] { "article" }, Load<FileTypeDetectionSettings>(RoundTrip(bundle)).RootElementNames);
            using (var form = Show("DocBook_2_FileTypeDetectionSettings", RoundTrip(bundle), out var page))
            using (var answers = new DialogAnswers(Press("OK")))
            {
                var grid = Find<DataGridView>(page, "detectionRulesGrid");
                var rule = (DetectionRule)grid.Rows[0].DataBoundItem;
                ((BindingSource)grid.DataSource).Add(new DetectionRule { Name = rule.Name, Type = rule.Type });

                // The duplicate makes Accept fail with a single message.
                Assert.False(form.Accept());
                Assert.Single(answers.Titles);
                page.ResetToDefaults();
                // The grid's new row has no bound rule, so it is left out before reading names.
                Assert.Equal(new[] { "book", "article" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => ((DetectionRule)r.DataBoundItem).Name));
            }
        }

        /// <summary>
        /// Adds a mapping row the way the grid's new row commits one (into its bound list); the new row is switched off
        /// meanwhile, as Mono's grid fails to move its current cell into it.
        /// </summary>
        private static NamespaceMapping Enter(DataGridView grid, string prefix, string uri)
        {
            var mapping = new NamespaceMapping { Prefix = prefix, Uri = uri };
            grid.AllowUserToAddRows = false;
            ((BindingSource)grid.DataSource).Add(mapping);
            grid.AllowUserToAddRows = true;
            // The mapping is returned so the caller can take it out of the bound list again.
            return mapping;
        }

        [Fact]
        public void ANamespaceMappingIsAddedAndRemovedAndTheXmlnsPrefixRefused()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            var settings = new XmlNamespaceSettings();
            // The page starts with one mapping, a=urn:a, in grid row 0.
            settings.Namespaces.Add(new XmlNamespace("a", "urn:a", false));
            settings.SaveToSettingsBundle(bundle, "filetype");
            using (var form = Show("Xml_2_NamespaceMapping", bundle, out var page))
            {
                // The page refills its grid from the settings each time its control is asked for.
                var grid = Find<DataGridView>(page, "mappedNamespacesGrid");
                var remove = Find<Button>(page, "removeButton");
                var source = (BindingSource)grid.DataSource;
                // The URI is entered with spaces around it; it is saved as "urn:b", without them.
                Enter(grid, "b", " urn:b ");
                grid.ClearSelection();
                // Row 0 is the original "a" mapping, which this removal takes out.
                grid.Rows[0].Selected = true;
                remove.PerformClick();
                // The xmlns prefix is reserved, so this mapping must stop the page from saving.
                var invalid = Enter(grid, "xmlns", "urn:x");

                using (var answers = new DialogAnswers(Press("OK")))
                {
                    // Accept fails with a single message while the xmlns row is present.
                    Assert.False(form.Accept());
                    Assert.Single(answers.Titles);
                }
                // With that row taken out of the bound list, the page saves.
                source.Remove(invalid);
                Assert.True(form.Accept());
            }

            var stored = Load<XmlNamespaceSettings>(RoundTrip(bundle));
            // After the grid is edited, the stored usage is Manual and only b=urn:b remains.
            Assert.Equal(NamespaceUsage.Manual, stored.NamespaceUsage);
            Assert.Equal(new[] { "b=urn:b" }, stored.Namespaces.Select(n => n.Prefix + "=" + n.Uri));
        }

        /// <summary>Removing a schema removes that schema, not a master schema of the same file name.</summary>
        [Fact]
        public void ARemovedSchemaLeavesTheMasterSchemaOfTheSameName()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            var settings = new ValidationSettings { ManuallySpecifySchema = true };
            // The master schema and a plain schema share the file name doc.xsd in different
            // folders.
            settings.DependencyFiles.Add(new DependencyFile { Filename = "/master/doc.xsd", IsMasterFile = true });
            settings.DependencyFiles.Add(new DependencyFile { Filename = "/schemas/doc.xsd" });
            settings.SaveToSettingsBundle(bundle, "filetype");
            using (var form = Show("Xml_2_ValidationSettings", bundle, out var page))
            {
                // Index 0 of the list box is removed. Since the master file is what survives, that
                // entry is the /schemas copy, so removal matches the whole path, not the file
                // name.
                Find<ListBox>(page, "_listBox_SchemaFiles").SelectedIndex = 0;
                Find<Button>(page, "_button_RemoveSchemaLocation").PerformClick();
                Assert.True(form.Accept());
            }

            Assert.Equal(new[] { "/master/doc.xsd" }, Load<ValidationSettings>(RoundTrip(bundle)).DependencyFiles.Select(d => d.Filename));
        }

        [Fact]
        public void RemovedPreviewFilesStayRemovedAndAResetClearsTheTransform()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            // A base transform plus one additional file. The base directory holds both files.
            var settings = new PreviewSettings { BaseTransform = new DependencyFile { Filename = "/styles/page.xsl", FileType = "transform" }, BaseDirectory = "/styles" };
            settings.DependencyFiles.Add(new DependencyFile { Filename = "/styles/page.css", FileType = "additional" });
            settings.SaveToSettingsBundle(bundle, "filetype");
            using (var form = Show("Xml_2_PreviewSettings", bundle, out var page))
            {
                Assert.Equal(1, Find<DataGridView>(page, "_additionalFiles_dataGridView").Rows.Count);
                // Removes every additional file at once.
                Find<Button>(page, "_removeAllAdditionalFilesButton").PerformClick();
                Assert.True(form.Accept());
            }

            using (Show("Xml_2_PreviewSettings", RoundTrip(bundle), out var page))
            {
                Assert.Equal(0, Find<DataGridView>(page, "_additionalFiles_dataGridView").Rows.Count);
                // After reloading, the text box shows only the transform's file name, not its full
                // path, and a reset leaves it empty.
                Assert.Equal("page.xsl", Find<TextBox>(page, "_baseTransform_textBox").Text);
                page.ResetToDefaults();
                Assert.Equal(string.Empty, Find<TextBox>(page, "_baseTransform_textBox").Text);
            }
        }

        [Fact]
        public void TheQuickTagsPageOffersTheElementsOfTheInlineRules()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            var parser = new XmlParserSettings();
            // Two within-text rules, one whose first yes/no argument is "yes" and one whose first
            // is "no". The page lists one element for each of them.
            parser.WithinTextRules.Add(new XmlParserWithinTextRule("//p/b", "yes", "yes", null));
            parser.WithinTextRules.Add(new XmlParserWithinTextRule("//note", "no", "yes", null));
            parser.SaveToSettingsBundle(bundle, "filetype");
            using (Show("Xml_2_QuickTagsSettings", bundle, out var page))
            {
                // Elements is read after OnActivate, the point at which the dialog would show the
                // page.
                page.OnActivate();
                Assert.Equal(new[] { "b:True", "b:False" }, ((QuickTagsSettingsPage)page).Elements.Select(e => e.Name + ":" + e.IsStandalone));
            }
        }

        /// <summary>
        /// A book with a title and a mixed para that allows b, with every type declared inline in
        /// its element.
        /// </summary>
        private const string Xsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='book'><xs:complexType><xs:sequence>"
            + "<xs:element name='title' type='xs:string'/><xs:element name='para'><xs:complexType mixed='true'><xs:choice minOccurs='0' maxOccurs='unbounded'>"
            + "<xs:element name='b' type='xs:string'/></xs:choice></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>";

        /// <summary>
        /// Same shape with a named complex type and an element reference, so the importer must
        /// resolve types declared outside the element.
        /// </summary>
        private const string NamedTypeXsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='em' type='xs:string'/>"
            + "<xs:element name='step' type='stepType'/><xs:complexType name='stepType' mixed='true'><xs:sequence minOccurs='0' maxOccurs='unbounded'>"
            + "<xs:element ref='em'/></xs:sequence></xs:complexType></xs:schema>";

        /// <summary>
        /// The import page builds structure and inline rules and a detection rule for the root from a sample, a schema
        /// (its types inside the elements or named) or a DTD, as XPath or element-type rules.
        /// </summary>
        [Theory]
        [InlineData("book.xml", "<book><title>A book</title><para>Some <b>bold</b> text</para></book>", false, "//title=yes //book=inherit", "//b", "book")]
        [InlineData("book.xsd", Xsd, false, "//title=yes //book=inherit", "//b", "book")]
        [InlineData("step.xsd", NamedTypeXsd, false, "//step=yes", "//em", "step")]
        [InlineData("book.dtd", "<!ELEMENT book (title, para+)><!ELEMENT title (#PCDATA)><!ELEMENT para (#PCDATA | b)*><!ELEMENT b (#PCDATA)>", true,
            "//*[local-name()='title']=yes //*[local-name()='book']=inherit", "//*[local-name()='b']", "book")]
        public void RulesAreImportedFrom(string fileName, string content, bool elementRules, string structureRules, string inlineRule, string root)
        {
            // A random prefix keeps parallel runs apart, while the case's file name comes last so
            // its extension (.xml, .xsd or .dtd) is kept.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "-" + fileName);
            File.WriteAllText(file, content);
            try
            {
                // With elementRules set, rules come out as local-name() element-type XPaths, as
                // the DTD case expects.
                var bundle = XmlRules.Import(file, elementRules);
                var parser = new XmlParserSettings();
                parser.PopulateFromSettingsBundle(bundle, XmlRules.FileTypeId);
                var detection = new FileTypeDetectionSettings();
                detection.PopulateFromSettingsBundle(bundle, XmlRules.FileTypeId);

                var translateRules = parser.TranslateRules.Select(r => r.XPathSelector + "=" + r.Translate).ToList();
                // Each expected structure rule must be present, but others may be too. The inline
                // rules and the detection root must match exactly.
                Assert.All(structureRules.Split(' '), rule => Assert.Contains(rule, translateRules));
                Assert.Equal(new[] { inlineRule }, parser.WithinTextRules.Select(r => r.XPathSelector));
                Assert.Equal(new[] { root }, detection.RootElementNames);
            }
            finally
            {
                // Deleted in finally so a failed assertion leaves no temp file behind.
                File.Delete(file);
            }
        }
    }
}
