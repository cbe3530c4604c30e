/*
 * Checks the quick insert dialog, the font mapping dialog and the match rule validator by filling
 * controls found by name and then calling the dialog's validation or its OK button. Each dialog is
 * shown before its controls are set. Invalid input is judged only by ValidateInput returning
 * false, and valid input by what the dialog writes back into the settings object it was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Filters.UI.Common.AdministrationUI.QuickTagsUI;
using Filters.UI.Common.Processors.Logic;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Xunit;

namespace Filters.UI.Common.Tests
{
    /// <summary>
    /// The rules the quick insert and match rule dialogs check before they change anything.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Finds the named control anywhere under parent and demands exactly one match, so a
        /// renamed control fails the test.
        /// </summary>
        private static void Set(Control parent, string name, string text) => parent.Controls.Find(name, true).Single().Text = text;

        /// <summary>Selects the first markup type: a tag pair.</summary>
        private static void SelectTagPair(Control dialog) => ((ComboBox)dialog.Controls.Find("_typeComboBox", true).Single()).SelectedIndex = 0;

        /// <summary>
        /// Each case breaks one rule: an empty name, a name that equals Bold in another case, or an
        /// element name that starts with a digit.
        /// </summary>
        [Theory]
        [InlineData("", "font", "The name is required")]
        [InlineData("bold", "font", "Names are compared ignoring case")]
        [InlineData("Font", "1font", "The element must be an XML name")]
        public void QuickInsertDialogRefusesItsInvalidInput(string name, string element, string because)
        {
            // ParentCollection holds another insert named Bold, which the second case's name
            // clashes with.
            var other = new QuickInsertSettings { CommandName = "Bold" };
            using (var dialog = new AddEditQuickInsertDialog { ShowTags = true, QuickInsert = new QuickInsertSettings(), ParentCollection = new List<QuickInsertSettings> { other } })
            {
                dialog.Show();
                SelectTagPair(dialog);
                Set(dialog, "_nameTextBox", name);
                Set(dialog, "_elementComboBox", element);

                Assert.False(dialog.ValidateInput(false), because);
            }
        }

        [Fact]
        public void QuickInsertDialogWritesATagPairWithItsAttributes()
        {
            var quickInsert = new QuickInsertSettings();
            using (var dialog = new AddEditQuickInsertDialog { ShowTags = true, QuickInsert = quickInsert, ParentCollection = new List<QuickInsertSettings> { quickInsert } })
            {
                dialog.Show();
                // The name is entered with spaces around it and is expected to be stored trimmed,
                // as Font.
                Set(dialog, "_nameTextBox", " Font ");
                SelectTagPair(dialog);
                Set(dialog, "_elementComboBox", "font");
                var grid = (DataGridView)dialog.Controls.Find("_grid", true).Single();
                // A grid row of name and value becomes an attribute of the start tag: face and
                // Arial give face="Arial", and the tag pair is written with ... between its tags.
                grid.Rows.Add("face", "Arial");

                Assert.True(dialog.ValidateInput(false));
                // UpdateQuickInsert copies the dialog's fields into quickInsert, and the asserts
                // below check that object after the dialog is disposed.
                dialog.UpdateQuickInsert();
            }

            Assert.Equal("Font", quickInsert.CommandName);
            Assert.Equal("<font face=\"Arial\">...</font>", quickInsert.Markup.ToString());
        }

        /// <summary>Modifying a font rule: a source font unchecked in the dialog leaves the rule on OK.</summary>
        [Fact]
        public void FontMappingDialogDropsAnUncheckedSourceFont()
        {
            var settings = new FontMappingSettings();
            settings.CustomFontList.Add("Sans A");
            settings.CustomFontList.Add("Sans B");
            settings.CustomFontList.Add("Serif T");
            // The rule starts with Sans A and Sans B mapped to Serif T, and all three are in the
            // custom font list that clb_Source is expected to offer.
            var rule = new FontRuleNode(new FontMappingRule { ApplyFont = "Serif T", Font = new List<string> { "Sans A", "Sans B" } });
            new TreeNode("de-DE").Nodes.Add(rule);
            using (var dialog = new FontMappingAddFont(rule, settings))
            {
                dialog.Show();
                var sources = (CheckedListBox)dialog.Controls.Find("clb_Source", true).Single();
                sources.SetItemChecked(sources.Items.IndexOf("Sans B"), false);
                ((Button)dialog.Controls.Find("okButton", true).Single()).PerformClick();
            }

            // After OK, SourceFonts keeps only the font left checked.
            Assert.Equal(new[] { "Sans A" }, rule.SourceFonts);
        }

        /// <summary>
        /// Validate returns null for a valid rule. A placeholder needs a non-empty start expression
        /// that parses as a regular expression, so "(unclosed" fails, and a tag pair also needs a
        /// non-empty end expression.
        /// </summary>
        [Theory]
        [InlineData(MatchRule.TagTypeOption.Placeholder, "", null, false)]
        [InlineData(MatchRule.TagTypeOption.Placeholder, "\\{[0-9]+\\}", null, true)]
        [InlineData(MatchRule.TagTypeOption.Placeholder, "(unclosed", null, false)]
        [InlineData(MatchRule.TagTypeOption.TagPair, "<b>", "", false)]
        [InlineData(MatchRule.TagTypeOption.TagPair, "<b>", "</b>", true)]
        public void MatchRuleNeedsValidExpressions(MatchRule.TagTypeOption type, string start, string end, bool valid)
        {
            var rule = new MatchRule { TagType = type, StartTagRegexValue = start, EndTagRegexValue = end };

            Assert.Equal(valid, MatchRuleValidator.Validate(rule) == null);
        }
    }
}
