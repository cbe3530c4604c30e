/*
 * Tests the HTML settings pages with SettingsPageTests' helpers, and the HTML new file type flow
 * run through HtmlFileType.Run with command-line arguments. NewFileType adds --finish, --bundle
 * with a temporary file and --id "Html Test" to the given arguments, requires exit code 0, and
 * reads the bundle back from that file. Load populates any settings type from that bundle under
 * "Html Test". Rules flattens the parser elements into one space-padded string that the wizard
 * tests search.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Filters.UI.Html.Entities;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Detection;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Platform.Interfaces.DI;
using StudioHost;
using Xunit;
using static Filters.UI.Tests.SettingsPageTests;

namespace Filters.UI.Tests
{
    /// <summary>
    /// The HTML file type's settings pages, and its new file type wizard as StudioHost runs it.
    /// </summary>
    public class HtmlTests
    {
        /// <summary>
        /// One container for the class, passed to every wizard run.
        /// </summary>
        private static readonly IContainer Container = Studio.Start();

        [Theory]
        [InlineData("Html_EntitySettings", "checkBoxConvertEntities", null)]
        [InlineData("WhitespaceHandlingSettings", "radioButton_alwaysPreserve", null)]
        [InlineData("WriterSettings", "radioButtonDoNotChange", null)]
        [InlineData("EmbeddedWriterSettings", "utf8BomRadioButtonAddIfMissing", null)]
        [InlineData("Html_EmbeddedContentSettings", "serverSideScriptCheckBox", null)]
        public void AChangeIsSavedReloadedAndReset(string pageId, string controlName, string value) =>
            new SettingsPageTests().AChangeIsSavedReloadedAndReset(pageId, controlName, value);

        /// <summary>
        /// The parser rules start from the predefined HTML 4 rules; a removed rule stays removed, a reset brings it back.
        /// </summary>
        [Fact]
        public void ARemovedParserRuleIsSavedAndResetBringsItBack()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            int count;
            using (var form = Show("Html_ParserSettings", bundle, out var page))
            {
                // The remembered count lets the reloaded page be checked for exactly one fewer
                // rule. Single requires "font" to be among the predefined rules.
                var rules = Find<ListView>(page, "_elementsListView");
                count = rules.Items.Count;
                rules.Items.Cast<ListViewItem>().Single(i => i.Text == "font").Selected = true;
                Find<Button>(page, "_removeButton").PerformClick();
                Assert.True(form.Accept());
            }

            using (Show("Html_ParserSettings", RoundTrip(bundle), out var page))
            {
                var rules = Find<ListView>(page, "_elementsListView");
                Assert.Equal(count - 1, rules.Items.Count);
                Assert.DoesNotContain(rules.Items.Cast<ListViewItem>(), i => i.Text == "font");

                // The reset restores the predefined rules in the same list view instance that was
                // looked up before.
                page.ResetToDefaults();
                Assert.Contains(rules.Items.Cast<ListViewItem>(), i => i.Text == "font");
            }
        }

        [Fact]
        public void AnAddedDetectionRuleIsSavedAndAnEmptyOneNotAtAll()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            using (var form = Show("Html_DetectionSettings", bundle, out var page))
            {
                // Index 1 picks the type whose entries end up in DocTypes, as the assertions below
                // show.
                Find<ComboBox>(page, "_typeComboBox").SelectedIndex = 1;
                Find<TextBox>(page, "_valueTextBox").Text = "-//W3C//DTD XHTML 1.0 Strict//EN";
                Find<Button>(page, "_addButton").PerformClick();
                // A whitespace-only value is added as well, and must leave no entry.
                Find<TextBox>(page, "_valueTextBox").Text = "  ";
                Find<Button>(page, "_addButton").PerformClick();
                Assert.True(form.Accept());
            }

            var settings = new HtmlDetectionSettings();
            settings.PopulateFromSettingsBundle(RoundTrip(bundle), "filetype");
            // The root elements keep only "html". The count of four includes the added doc type at
            // the end and no blank entry.
            Assert.Equal(new[] { "html" }, settings.RootElementNames);
            Assert.Equal(4, settings.DocTypes.Count);
            Assert.Equal("-//W3C//DTD XHTML 1.0 Strict//EN", settings.DocTypes.Last());
        }

        /// <summary>
        /// Add and edit take a valid, new entity name and a character's Unicode value (decimal or hexadecimal).
        /// </summary>
        [Fact]
        public void TheEntityMappingDialogTakesOnlyAValidNewMapping()
        {
            // The predicate marks "copy" as an existing entity name.
            using (var form = new AddEditEntityMappingForm { EntityNameAlreadyExists = name => name == "copy" })
            {
                form.Show();
                var name = (TextBox)form.Controls.Find("_nameTextBox", true).Single();
                var value = (TextBox)form.Controls.Find("_valueTextBox", true).Single();
                var ok = (Button)form.Controls.Find("_okButton", true).Single();

                // With both fields empty, OK starts disabled.
                Assert.False(ok.Enabled);
                // Every pair must keep OK disabled. "1logo" starts with a digit, "x1G" is not
                // hexadecimal, "70000" is refused although "169" is taken, and "copy" already
                // exists. The last pair leaves the duplicate message in the error label.
                foreach (var input in new[] { new[] { "1logo", "169" }, new[] { "logo", "x1G" }, new[] { "logo", "70000" }, new[] { "copy", "169" } })
                {
                    name.Text = input[0];
                    value.Text = input[1];
                    Assert.False(ok.Enabled, string.Join(" ", input));
                }
                Assert.Equal("This entity name already exists in the entity configuration list.", form.Controls.Find("_errorLabel", true).Single().Text);

                name.Text = "logo";
                // An x prefix reads the value as hexadecimal, so "xA9" is 0xA9, which is 169.
                value.Text = "xA9";
                Assert.True(ok.Enabled);
                Assert.Equal(169, form.UnicodeValue);
            }

            // Edit mode over an existing name and its character: the value box shows the decimal
            // 169, and with no name counted as taken, OK is enabled at once.
            using (var form = new AddEditEntityMappingForm("copy", '©') { EntityNameAlreadyExists = name => false })
            {
                form.Show();
                Assert.Equal("169", form.Controls.Find("_valueTextBox", true).Single().Text);
                Assert.True(form.Controls.Find("_okButton", true).Single().Enabled);
            }
        }

        private static ISettingsBundle NewFileType(params string[] args)
        {
            // A random temporary path that receives the bundle the wizard writes.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // The caller's arguments come first, followed by the fixed finish, output and id
                // arguments.
                Assert.Equal(0, HtmlFileType.Run(Container, args.Concat(new[] { "--finish", "--bundle", file, "--id", "Html Test" }).ToArray()));
                return SettingsUtil.DeserializeSettingsBundle(XmlReader.Create(file), null);
            }
            finally
            {
                // Deleted whether the run succeeds or an assertion throws.
                File.Delete(file);
            }
        }

        private static T Load<T>(ISettingsBundle bundle) where T : FileTypeSettingsBase, new()
        {
            var settings = new T();
            settings.PopulateFromSettingsBundle(bundle, "Html Test");
            return settings;
        }

        /// <summary>
        /// Each element appears as name:TagType:SegmentationHint:ContentProtection. The outer
        /// spaces make " font:" match only an entry that begins with font, not one that merely ends
        /// in it.
        /// </summary>
        private static string Rules(ISettingsBundle bundle) =>
            " " + string.Join(" ", Load<HtmlParserSettings>(bundle).Elements.Select(e => $"{e.Name}:{e.TagType}:{e.SegmentationHint}:{e.ContentProtection}")) + " ";

        /// <summary>
        /// Each row gives the set, a rule it must contain, the start of a rule it must lack, and
        /// its first doc type. html4 keeps font and lacks article; html5 is the reverse.
        /// </summary>
        [Theory]
        [InlineData("html4", " font:OpenTag:Include:Inherit ", " article:", "-//W3C//DTD HTML 4.01//EN")]
        [InlineData("html5", " article:OpenTag:Exclude:Inherit ", " font:", "html")]
        public void TheWizardSavesAPredefinedSet(string set, string rule, string missingRule, string docType)
        {
            var bundle = NewFileType("--from", set);

            Assert.Contains(rule, Rules(bundle));
            Assert.DoesNotContain(missingRule, Rules(bundle));
            // Both sets protect script as an excluded opening tag, and both have three active
            // entity sets.
            Assert.Contains(" script:OpenTag:Exclude:Protected ", Rules(bundle));
            Assert.Equal(docType, Load<HtmlDetectionSettings>(bundle).DocTypes.First());
            Assert.Equal(3, Load<HtmlEntitySettings>(bundle).EntitySets.Count(s => s.Active));
        }

        /// <summary>
        /// A DTD gives the parser rules (EMPTY elements placeholders, known inline elements inline), the root elements
        /// and its character entities, with the entity sets it includes.
        /// </summary>
        [Fact]
        public void TheWizardImportsADtd()
        {
            var dtd = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dtd");
            // The DTD references an entity set, declares a character entity and an inline group of
            // b and note, and defines doc, para, b and an EMPTY note.
            File.WriteAllText(dtd, string.Join("\n",
                "<!ENTITY % HTMLsymbol PUBLIC \"-//W3C//ENTITIES Symbols//EN//HTML\" \"HTMLsymbol.ent\">", "%HTMLsymbol;",
                "<!ENTITY logo CDATA \"&#169;\" -- the logo sign -->", "<!ENTITY % inline \"b | note\">",
                "<!ELEMENT doc - - (para)+>", "<!ELEMENT para - - (#PCDATA | %inline;)*>", "<!ELEMENT b - - (#PCDATA)>", "<!ELEMENT note - O EMPTY>"));
            var bundle = NewFileType("--from", "dtd", dtd);
            // Safe to delete now, because NewFileType has already run and read its output.
            File.Delete(dtd);

            // Traced: doc and para are excluded as structure, b is included because it is in the
            // inline group, and note becomes an empty tag because it is declared EMPTY.
            Assert.Equal(" doc:OpenTag:Exclude:Inherit para:OpenTag:Exclude:Inherit b:OpenTag:Include:Inherit note:EmptyTag:Include:Inherit ", Rules(bundle));
            Assert.Equal(new[] { "doc" }, Load<HtmlDetectionSettings>(bundle).RootElementNames);
            var entities = Load<HtmlEntitySettings>(bundle);
            Assert.True(entities.ConvertEntities);
            // The referenced set is switched on, and the declared entity lands in the USERDEFINED
            // set as ©.
            Assert.True(entities.EntitySets["HTMLSYMBOL"].Active);
            Assert.Equal('©', entities.EntitySets["USERDEFINED"]["logo"].Char);
        }

        /// <summary>
        /// An INI file (here in Windows-1252, read in its detected encoding) gives every page's settings; DONTCONVERT
        /// turns entity conversion off.
        /// </summary>
        [Fact]
        public void TheWizardImportsAnIniFile()
        {
            var ini = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            // The file is written in code page 1252, so © is stored as a single byte that only the
            // detected encoding reads back correctly.
            File.WriteAllText(ini, "[EntitySets]\nDONTCONVERT\nHTMLSYMBOL=0\n[EntityMappings]\nlogo=\u00a9\n[RootElements]\ndoc\n[Whitespace]\nWhitespaceSetting=AlwaysPreserve\n"
                + "[Writer]\nMetaChar=DoNotChange\n[Elements]\ncode=protected\nbr=placeholder\n", Encoding.GetEncoding(1252));
            var bundle = NewFileType("--from", "ini", ini);
            File.Delete(ini);

            // code=protected becomes a protected, excluded opening tag; br=placeholder becomes an
            // empty tag.
            Assert.Equal(" code:OpenTag:Exclude:Protected br:EmptyTag:Include:Inherit ", Rules(bundle));
            Assert.Equal(new[] { "doc" }, Load<HtmlDetectionSettings>(bundle).RootElementNames);
            var entities = Load<HtmlEntitySettings>(bundle);
            // DONTCONVERT turns conversion off, and HTMLSYMBOL=0 leaves that set inactive.
            Assert.False(entities.ConvertEntities);
            Assert.False(entities.EntitySets["HTMLSYMBOL"].Active);
            Assert.Equal('©', entities.EntitySets["USERDEFINED"]["logo"].Char);
            // The Whitespace and Writer sections carry over into their own pages' settings.
            Assert.Equal("AlwaysPreserve", Load<WhitespaceHandlingSettings>(bundle).WhitespaceSetting);
            Assert.Equal(MetaCharHandling.DoNotChange, Load<WriterSettings>(bundle).MetaChar);
        }
    }
}
