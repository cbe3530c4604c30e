/*
 * Checks that settings pages and a style dialog refuse blank or repeated style names and a
 * non-numeric embedded-file size. Each page test shows a page on a settings bundle and edits its
 * controls. It then accepts the form and reopens the page on RoundTrip(bundle). The assertions
 * therefore read what the bundle kept, not what the controls held. Show, Find and RoundTrip come
 * in through the static using of SettingsPageTests.
 */
using System.Linq;
using System.Windows.Forms;
using Filters.UI.FrameMaker2;
using Garletor.Core.Settings;
using Xunit;
using static Filters.UI.Tests.SettingsPageTests;

namespace Filters.UI.Tests
{
    /// <summary>
    /// Input the pages refuse.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// The OpenDocument and FrameMaker style lists take a new style name once, in one of the two lists.
        /// </summary>
        [Theory]
        [InlineData("Odf_Non_Translatable_Styles")]
        [InlineData("FrameMaker_Non_Translatable_Styles")]
        public void AStyleIsAddedOnceAndAnEmptyOneNotAtAll(string pageId)
        {
            // The same bundle is written by Accept and later round-tripped, so both halves of the
            // test see one set of settings.
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            using (var form = Show(pageId, bundle, out var page))
            {
                Find<TextBox>(page, "txtInlineStyle").Text = "Code";
                Find<Button>(page, "btnAddInlineStyle").PerformClick();
                // "Code" is already in the inline list, so this second add should be refused,
                // which the empty structure list after the round trip confirms.
                Find<TextBox>(page, "txtStructureStyle").Text = "Code";
                Find<Button>(page, "btnAddStructureStyle").PerformClick();
                // Whitespace alone counts as empty: three spaces must leave the add button
                // disabled.
                Find<TextBox>(page, "txtStructureStyle").Text = "   ";

                Assert.False(Find<Button>(page, "btnAddStructureStyle").Enabled);
                // Refused input does not stop the form from accepting; only what reaches the
                // bundle differs.
                Assert.True(form.Accept());
            }

            using (Show(pageId, RoundTrip(bundle), out var page))
            {
                // Exactly one "Code" survives, in the list it was first added to.
                Assert.Equal(new[] { "Code" }, Find<ListBox>(page, "listInlineStyles").Items.Cast<object>().Select(i => i.ToString()));
                Assert.Empty(Find<ListBox>(page, "listStructureStyles").Items);
            }
        }

        [Fact]
        public void TheBilingualFrameMakerStyleDialogTakesNoEmptyName()
        {
            // The predicate passed returns true for every name, so in this test the OK button's
            // state follows the text alone; "Code" is the starting name.
            using (var form = new AddEditNonTranslatableStyleForm(name => true, "Code"))
            {
                form.Show();
                var name = (TextBox)form.Controls.Find("tbStyleName", true).Single();
                var ok = (Button)form.Controls.Find("btnOk", true).Single();

                // Two spaces count as no name and disable OK; any real name enables it again.
                name.Text = "  ";
                Assert.False(ok.Enabled);
                name.Text = "Emphasis";
                Assert.True(ok.Enabled);
            }
        }

        [Fact]
        public void AnEmbeddedFileSizeThatIsNoNumberIsNotSaved()
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            using (var form = Show("GarletorXliff_GeneralSettings", bundle, out var page))
            {
                // "ten" is not a number, yet the page still accepts.
                Find<TextBox>(page, "_textBoxMaxEmbed").Text = "ten";
                Assert.True(form.Accept());
            }

            using (Show("GarletorXliff_GeneralSettings", RoundTrip(bundle), out var page))
            {
                // "20" is the value the page shows for a bundle from CreateSettingsBundle(null),
                // so the text "ten" never reached the bundle.
                Assert.Equal("20", Find<TextBox>(page, "_textBoxMaxEmbed").Text);
            }
        }
    }
}
