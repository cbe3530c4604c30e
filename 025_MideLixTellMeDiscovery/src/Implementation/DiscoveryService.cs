/*
 * Collects TellMeActionData entries from the registered actions and from two settings dialogs.
 * Actions map one to one, except any whose name matches the discovery action resource. Settings
 * are walked one top-level category per parallel task. Each task recurses through child categories
 * and turns every settings page into an entry whose id and name carry the path of the categories
 * above it. Results are gathered in category order once all tasks finish.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Settings;
using MideLix.TellMeProvider;

namespace MideLix.TellMe.Discovery.Implementation
{
    internal class DiscoveryService : IDiscoveryService
    {
        /// <summary>
        /// An empty prefix marks a top-level category, so BuildId and BuildName return the bare
        /// segment.
        /// </summary>
        private const string DefaultPrefix = "";
        private readonly IActionService _actionService;
        private readonly ISettingsDialog _optionSettings;
        private readonly ISettingsDialog _projectSettings;

        public DiscoveryService(IActionService actionService, ISettingsDialog optionSettings, ISettingsDialog projectSettings)
        {
            _actionService = actionService;
            _optionSettings = optionSettings;
            _projectSettings = projectSettings;
        }

        /// <summary>
        /// True only when a project settings dialog was supplied; DiscoverProjectSettings
        /// dereferences that dialog, so it needs this to be true.
        /// </summary>
        public bool IsProjectSelected() => _projectSettings != null;

        public IList<TellMeActionData> DiscoverActions()
        {
            // Drops any action whose name equals the discovery action name resource; every other
            // action becomes one entry that keeps its category and icon.
            return _actionService.Actions
                .Where(action => action.Name != StringResources.TellMeDataDiscoveryAction_Name)
                .Select(action => new TellMeActionData(action.Id, action.Name, action.Description, action.Category, action.Icon))
                .ToList();
        }

        public IList<TellMeActionData> DiscoverOptions()
        {
            return DiscoverSettings(_optionSettings, "Options");
        }

        public IList<TellMeActionData> DiscoverProjectSettings()
        {
            return DiscoverSettings(_projectSettings, "Project Settings");
        }

        private IList<TellMeActionData> DiscoverSettings(IAbstractSettingsHost settingsDialog, string category)
        {
            var pageCategories = settingsDialog.SettingsPageCategories;

            // There is one task per top-level category, and recursion inside a category stays on
            // that task. WaitAll blocks the caller until all tasks finish and rethrows a failure
            // wrapped in an AggregateException.
            var results = pageCategories.Select(settingPageCategory => Task.Run(() => DiscoverSettingPageCategories(settingsDialog, settingPageCategory, category))).ToArray();
            Task.WaitAll(results);

            return ConcatenateTasksResults(results);
        }

        private IList<TellMeActionData> ConcatenateTasksResults(IEnumerable<Task<IEnumerable<TellMeActionData>>> tasks)
        {
            var concatenatedList = new List<TellMeActionData>();
            foreach (var singleTask in tasks)
            {
                // Tasks are read in array order, so the output keeps the host's category order
                // even though the tasks ran concurrently; Result does not block here because
                // WaitAll has already returned.
                concatenatedList.AddRange(singleTask.Result);
            }
            return concatenatedList;
        }

        private IEnumerable<TellMeActionData> DiscoverSettingPageCategories(IAbstractSettingsHost settingsDialog, ISettingsPageCategoryReference settingsPageCategoryReference, string category, string idPrefix = DefaultPrefix, string namePrefix = DefaultPrefix)
        {
            var isIdEqualtoIdUniqueId = settingsPageCategoryReference.Id.Equals(settingsPageCategoryReference.UniqueId);
            var id = BuildId(idPrefix, isIdEqualtoIdUniqueId ? settingsPageCategoryReference.Id : settingsPageCategoryReference.UniqueId);
            var name = BuildName(namePrefix, settingsPageCategoryReference.Name);
            var settings = new List<TellMeActionData>();

            // A matching category is skipped together with its pages and all its child categories.
            if (NameContainsLanguagePairFlavours(name)) { return settings; }

            var pageCategory = settingsDialog.GetInitializedCategory(settingsPageCategoryReference);
            if (pageCategory.SettingsPages.Any())
            {
                // The first page stands for the category itself. Clearing its name makes BuildName
                // return just the category path, and the page takes the category's description and
                // icon. This changes the page objects returned by the host.
                pageCategory.SettingsPages[0].Name = string.Empty;
                pageCategory.SettingsPages[0].Description = settingsPageCategoryReference.Description;
                pageCategory.SettingsPages[0].Icon = settingsPageCategoryReference.Icon;
            }
            settings.AddRange(DiscoverSettingPages(category, id, name, pageCategory.SettingsPages));

            foreach (var childSettingsPageCategory in pageCategory.SettingsPageCategories)
            {
                // Children get this category's id and name as prefixes, so a page under categories
                // a, b and c gets an id like "a;b;c;p".
                settings.AddRange(DiscoverSettingPageCategories(settingsDialog, childSettingsPageCategory, category, id, name));
            }

            return settings;
        }

        private IEnumerable<TellMeActionData> DiscoverSettingPages(string category, string idPrefix, string name, SettingsPageReferenceCollection settingsPageReferences)
        {
            return settingsPageReferences.Select(settingsPage => new TellMeActionData(BuildId(idPrefix, settingsPage.Id), BuildName(name, settingsPage.Name), settingsPage.Description, category, settingsPage.Icon));
        }

        private string BuildId(string idPrefix, string currentId)
        {
            // For example, BuildId("", "x") gives "x" and BuildId("a", "x") gives "a;x".
            return string.IsNullOrEmpty(idPrefix) ? currentId : string.Join(';'.ToString(), idPrefix, currentId);
        }

        private string BuildName(string namePrefix, string currentName)
        {
            // An empty segment adds nothing: BuildName("A", "") gives "A", BuildName("A", "B")
            // gives "A → B" and BuildName("", "B") gives "B".
            if (string.IsNullOrEmpty(currentName)) { return namePrefix; }
            return string.IsNullOrEmpty(namePrefix) ? currentName : string.Join(" → ", namePrefix, currentName);
        }

        private bool NameContainsLanguagePairFlavours(string name)
        {
            var languagePairs = MideLix.TellMeProvider.StringResources.LanguagePairs;
            var allLanguagePairs = MideLix.TellMeProvider.StringResources.AllLanguagePairs;
            // True for names that include the language-pairs resource text but are not exactly it
            // and do not include the all-language-pairs text. The category named exactly that
            // text, and names containing the all-pairs text, are therefore kept.
            return name.Contains(languagePairs) && !name.Equals(languagePairs) && !name.Contains(allLanguagePairs);
        }
    }
}
