/*
 * Exercises the shared settings pages on their own: a settings object is saved into a new bundle
 * under one file type id, a page is hosted on that bundle in a shown SettingsPageForm, and its
 * controls are found by name to check what it displays. Show sets the bundle and id on the page
 * before building the form. Find walks the page's whole control tree. Bundle produces the bundle
 * that Show hands on. An accepted form writes edits back into the same bundle, which is then read
 * by populating a fresh settings object under the same id. Parallel test runs are turned off for
 * the assembly, so tests run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Filters.UI.Common.AdministrationUI.QuickTagsUI;
using Filters.UI.Common.Processors.WinUI;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Filters.UI.Common.Tests
{
    /// <summary>
    /// The shared pages on settings stored in a bundle, shown as the options dialog shows them.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// The configuration id that both Bundle and Show use, so the page reads settings under the
        /// key they were stored under.
        /// </summary>
        private const string FileType = "filetype";

        private static SettingsPageForm Show(IFileTypeSettingsPage page, ISettingsBundle bundle)
        {
            // The bundle and id are set before the form is constructed, so the page the form
            // receives already points at this test's data.
            page.SettingsBundle = bundle;
            page.FileTypeConfigurationId = FileType;
            var form = new SettingsPageForm(page, "page");
            form.Show();
            // Lets the shown form process its pending window messages before the test reads any
            // control.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The search is recursive, so nested controls are found. Single throws when the name
        /// matches no control or several, so a renamed control fails the test rather than yielding
        /// null.
        /// </summary>
        private static T Find<T>(IFileTypeSettingsPage page, string name) where T : Control =>
            (T)((Control)page.GetControl()).Controls.Find(name, true).Single();

        private static ISettingsBundle Bundle(FileTypeSettingsBase settings)
        {
            // A new empty bundle; SaveToSettingsBundle then writes the settings into it under
            // FileType.
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            settings.SaveToSettingsBundle(bundle, FileType);
            return bundle;
        }

        [Fact]
        public void QuickInsertsPageListsTheStoredQuickInserts()
        {
            var settings = new QuickInsertsSettings();
            // One stored quick insert whose markup is a tag with element text "b".
            settings.QuickInserts.Add(new QuickInsertSettings
            {
                CommandName = "Bold",
                DisplayOnToolbar = true,
                Markup = new MarkupDataSettings { IsTag = true, ElementText = "b" }
            });

            var page = new QuickTagsSettingsPage();
            using (Show(page, Bundle(settings)))
            {
                var row = Find<DataGridView>(page, "_grid").Rows[0];
                // Null cells compare as empty strings. The expected row holds the command name, an
                // empty second cell, "True" for the toolbar flag, and the tag markup displayed as
                // "<b>...</b>".
                Assert.Equal(new object[] { "Bold", "", "True", "<b>...</b>" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString() ?? ""));

                // After a reset the grid has no rows, so the page's defaults contain no quick
                // inserts.
                page.ResetToDefaults();
                Assert.Equal(0, Find<DataGridView>(page, "_grid").Rows.Count);
            }
        }

        [Fact]
        public void FontMappingPageShowsTheRulesByLanguage()
        {
            var settings = new FontMappingSettings();
            settings.FontMappingRules.Add(new FontMappingRule { LanguageCultureName = "de-DE", ApplyFont = "Arial", Font = new List<string> { "Times" } });

            var page = new FontMappingPage();
            using (Show(page, Bundle(settings)))
            {
                // The tree has exactly one root node, for the language; its Tag holds the culture
                // name, and its first child is the rule node carrying target and source fonts.
                var language = Find<TreeView>(page, "tv_FontList").Nodes.Cast<TreeNode>().Single();
                var rule = (FontRuleNode)language.Nodes[0];
                Assert.Equal("de-DE", language.Tag);
                Assert.Equal("Arial", rule.TargetFont);
                Assert.Equal(new[] { "Times" }, rule.SourceFonts);
            }
        }

        /// <summary>A file type's page over the shared embedded content page.</summary>
        private class FileTypeEmbeddedContentPage : EmbeddedContentSettingsPage
        {
        }

        [Fact]
        public void EmbeddedContentPageEditsTheStoredStructuresAndRules()
        {
            var settings = new EmbeddedContentRegexSettings { Enabled = true };
            settings.StructureInfos.Add("x-paragraph");
            settings.MatchRules.Add(new MatchRule { TagType = MatchRule.TagTypeOption.TagPair, StartTagRegexValue = "<b>", EndTagRegexValue = "</b>" });
            var bundle = Bundle(settings);

            // The shared page is used through a bare subclass that adds nothing.
            var page = new FileTypeEmbeddedContentPage();
            using (var form = Show(page, bundle))
            {
                var rule = Find<ListView>(page, "_rulesListView").Items[0];
                // The list view row shows the tag type label, the start and end expressions, and a
                // "Yes" column.
                Assert.Equal(new[] { "Tag pair", "<b>", "</b>", "Yes" }, rule.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.True(Find<CheckBox>(page, "_enabledCheckBox").Checked);

                // Selecting the only structure and clicking remove must empty the list; Accept
                // returning true is what writes the page back into the bundle.
                Find<ListView>(page, "_structureInfoListView").Items[0].Selected = true;
                Find<Button>(page, "_removeStructureInfoButton").PerformClick();
                Assert.True(form.Accept());
            }

            // Read back into a fresh object: the removed structure is gone, while the match rule
            // is kept unchanged.
            var saved = new EmbeddedContentRegexSettings();
            saved.PopulateFromSettingsBundle(bundle, FileType);
            Assert.Empty(saved.StructureInfos);
            Assert.Equal("</b>", saved.MatchRules.Single().EndTagRegexValue);
        }
    }
}
