/*
 * Tests the Tell Me data discovery action of a started studio. Each test takes the single
 * TellMeDataDiscoveryAction from the action service, creates its controller, and checks the
 * commands, options pages and project settings pages the controller collects, plus the JSON it
 * saves into a per-test temp folder. The project settings come from a settings dialog that the
 * test assigns to the studio's SettingsDialogService, and with that dialog set the controller
 * reports a project as selected.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Settings;
using MideLix.TellMe.Discovery;
using Newtonsoft.Json.Linq;
using StudioHost;
using Xunit;

namespace MideLix.TellMe.Discovery.Tests
{
    public class DiscoveryTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "discoveryTests_" + Guid.NewGuid().ToString("N"));
        private readonly Garletor.Platform.Interfaces.DI.IContainer _container = Studio.Start();

        public DiscoveryTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        private ITellMeController CreateController() =>
            _container.GetInstance<IActionService>().Actions.OfType<TellMeDataDiscoveryAction>().Single().CreateController();

        [Fact]
        public void SavedCommandsHoldTheStudioActionsButTheDiscoveryItself()
        {
            var controller = CreateController();
            // The commands are gathered first. SaveCommands then returns true and writes a JSON
            // array whose items carry an Id.
            controller.GetCommands();

            Assert.True(controller.SaveCommands(_folder));
            var ids = JArray.Parse(File.ReadAllText(Path.Combine(_folder, "Commands.json"))).Select(item => (string)item["Id"]).ToList();
            Assert.Contains("TellMeCommandBarAction", ids);
            Assert.DoesNotContain("TellMeDataDiscoveryAction", ids);
        }

        [Fact]
        public void OptionsPagesAreTheFileTypePagesTheStudioRegistersNamedAlongTheirCategoryPath()
        {
            var controller = CreateController();
            var items = controller.GetOptions().items;

            Assert.Equal("File Types", items[0].Text);
            // An item's Name joins the category id and the page id with a semicolon, while its
            // Text joins the display names with an arrow.
            Assert.Contains(items, item => item.Text == "File Types → Filter Detection" && item.Name == "FileTypes;Xml_2_FileTypeDetectionSettings");
            Assert.False(controller.IsProjectSelected());
            Assert.True(controller.SaveOptionsProjectSettings(_folder));
            // Options are saved even with no project selected, as one JSON entry per options item.
            Assert.Equal(items.Length, JArray.Parse(File.ReadAllText(Path.Combine(_folder, "OptionsSettings.json"))).Count);
        }

        [Fact]
        public void ProjectSettingsPagesAreNamedAlongTheirCategoryPathAndSingleLanguagePairsAreSkipped()
        {
            var general = Category("General", "general page", "second page");
            var pairs = Category("Language Pairs", "pairs page");
            pairs.SettingsPageCategories.Add(Category("English-German", "pair page"));
            pairs.SettingsPageCategories.Add(Category("All Language Pairs", "all pairs page"));
            general.SettingsPageCategories.Add(Category("Fonts", "fonts page"));
            // A selected project's settings dialog, as the studio holds it.
            ((SettingsDialogService)_container.GetInstance<ISettingsDialogService>()).ProjectSettingsDialog = new SettingsDialog(new[] { general, pairs });

            var controller = CreateController();
            var items = controller.GetProjectSettings().items;

            Assert.True(controller.IsProjectSelected());
            // The first page of each category is listed under the category name alone, further
            // pages add their own name, and a subcategory appears under its own name.
            // English-German is left out, while All Language Pairs stays.
            Assert.Equal(new[] { "General", "General → second page", "General → Fonts", "Language Pairs", "Language Pairs → All Language Pairs" },
                items.Select(item => item.Text));
            // Here the Name joins the category, subcategory and page ids with semicolons.
            Assert.Equal("Language Pairs;All Language Pairs;all pairs page", items.Last().Name);
        }

        private static SettingsPageCategoryReference Category(string name, params string[] pages)
        {
            // The name fills every id and text field, so the expected Text and Name values above
            // come from the same strings.
            var category = new SettingsPageCategoryReference { Id = name, UniqueId = name, Name = name, Description = name };
            category.SettingsPages.AddRange(pages.Select(page => new SettingsPageReference { Id = page, Name = page, Description = page }));
            return category;
        }
    }
}
