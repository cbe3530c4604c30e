/*
 * Manages two collections for the languages page. SelectedLanguages holds the termbase's languages
 * plus any added in this session. AvailableLanguages is rebuilt from the .NET culture list
 * whenever the search text or the sub-language switch changes. _newLanguages tracks which entries
 * were added, and only those can be renamed or removed; GetNewLanguages hands them back.
 * LoadLanguages resets the session and must come before editing, and Validate checks the whole
 * list before it is saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Languages
{
    /// <summary>
    /// The termbase's languages (loaded ones are fixed) and the ones added here, which get an index
    /// name of their own; the available languages are the cultures, filtered by the search text.
    /// </summary>
    public class LanguagesSettingsViewModel : ViewModelBase
    {
        private readonly IMessageService _messageService;
        /// <summary>
        /// Holds the same instances that were added to SelectedLanguages, so a language counts as
        /// editable when List.Contains finds it here.
        /// </summary>
        private readonly List<TermbaseLanguage> _newLanguages = new List<TermbaseLanguage>();

        public LanguagesSettingsViewModel(IMessageService messageService)
        {
            _messageService = messageService;
            InsertLanguageCommand = new RelayCommand(InsertLanguage, () => !IsReadOnly && SelectedAvailableLanguage != null);
            // Removal is offered only for languages added in this session; loaded ones stay.
            RemoveLanguageCommand = new RelayCommand(RemoveLanguage, () => !IsReadOnly && _newLanguages.Contains(SelectedLanguage));
            // Fills the available list at once with the initial search text and switch value.
            UpdateAvailableLanguages();
        }

        public ObservableCollection<LanguageItem> AvailableLanguages { get; } = new ObservableCollection<LanguageItem>();

        public ObservableCollection<TermbaseLanguage> SelectedLanguages { get; } = new ObservableCollection<TermbaseLanguage>();

        public string SearchText
        {
            get => Get(() => SearchText);
            set
            {
                Set(() => SearchText, value);
                // Every change of the search text rebuilds the whole list.
                UpdateAvailableLanguages();
            }
        }

        public bool ShowSubLanguages
        {
            get => Get(() => ShowSubLanguages);
            set
            {
                Set(() => ShowSubLanguages, value);
                UpdateAvailableLanguages();
            }
        }

        public LanguageItem SelectedAvailableLanguage
        {
            get => Get(() => SelectedAvailableLanguage);
            set => Set(() => SelectedAvailableLanguage, value);
        }

        public TermbaseLanguage SelectedLanguage
        {
            get => Get(() => SelectedLanguage);
            set
            {
                Set(() => SelectedLanguage, value);
                // IndexName reads through SelectedLanguage, so it is re-announced on each
                // selection change.
                RaisePropertyChanged(nameof(IndexName));
            }
        }

        /// <summary>
        /// The index name of the selected language; only an added language's can be changed.
        /// </summary>
        public string IndexName
        {
            get => SelectedLanguage?.Name;
            set
            {
                // Loaded languages and read-only mode ignore edits, and no change notice is raised
                // then.
                if (!IsReadOnly && _newLanguages.Contains(SelectedLanguage))
                {
                    // The name is set on the shared instance, so the same entry in
                    // SelectedLanguages shows the new name.
                    SelectedLanguage.Name = value;
                    RaisePropertyChanged(nameof(IndexName));
                }
            }
        }

        public bool CaseSensitive
        {
            get => Get(() => CaseSensitive);
            // Only LoadLanguages sets CaseSensitive and IgnoreNonAlpha; this view model does not
            // change them otherwise.
            private set => Set(() => CaseSensitive, value);
        }

        public bool IgnoreNonAlpha
        {
            get => Get(() => IgnoreNonAlpha);
            private set => Set(() => IgnoreNonAlpha, value);
        }

        public bool IsReadOnly
        {
            get => Get(() => IsReadOnly);
            private set => Set(() => IsReadOnly, value);
        }

        public ICommand InsertLanguageCommand { get; }

        public ICommand RemoveLanguageCommand { get; }

        public void LoadLanguages(List<TermbaseLanguage> languages, bool caseSensitive, bool ignoreNonAlpha, bool readOnly)
        {
            // Languages added earlier are forgotten, so each load starts a new session.
            _newLanguages.Clear();
            SelectedLanguages.Clear();
            // The languages list must not be null; its items are copied in, but the list itself is
            // not kept.
            foreach (var language in languages)
            {
                SelectedLanguages.Add(language);
            }
            CaseSensitive = caseSensitive;
            IgnoreNonAlpha = ignoreNonAlpha;
            IsReadOnly = readOnly;
            // Clearing the selection also refreshes IndexName.
            SelectedLanguage = null;
        }

        /// <summary>
        /// Index names and language codes must each be unique, ignoring case.
        /// </summary>
        public bool Validate()
        {
            // Names are compared ignoring case, and a null name counts as empty. So 'German' and
            // 'german', or two unnamed languages, are duplicates.
            if (SelectedLanguages.GroupBy(l => l.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase).Any(g => g.Count() > 1))
            {
                _messageService.ShowError(StringResources.TermbaseManager_LanguagesSettingsPage_Error_DuplicateIndexName);
                return false;
            }
            // Codes are compared the same way, so 'de-DE' and 'DE-de' clash.
            if (SelectedLanguages.GroupBy(l => l.Locale ?? string.Empty, StringComparer.OrdinalIgnoreCase).Any(g => g.Count() > 1))
            {
                _messageService.ShowError(StringResources.TermbaseManager_LanguagesSettingsPage_Error_DuplicateLanguageCode);
                return false;
            }
            return true;
        }

        public List<TermbaseLanguage> GetNewLanguages()
        {
            // Returns a new list holding the same language instances.
            return _newLanguages.ToList();
        }

        private void InsertLanguage()
        {
            var item = SelectedAvailableLanguage;
            // The chosen culture code is compared with the existing locales ignoring case; a code
            // that is already present is refused with a warning.
            if (SelectedLanguages.Any(l => string.Equals(l.Locale, item.LanguageCode, StringComparison.OrdinalIgnoreCase)))
            {
                _messageService.ShowWarning(StringResources.TermbaseManager_LanguagesSettingsPage_Error_LanguageAlreadyExists);
                return;
            }
            // The index name starts as the culture's English name and can be edited afterwards
            // through IndexName.
            var language = new TermbaseLanguage { Name = item.DisplayName, Locale = item.LanguageCode };
            _newLanguages.Add(language);
            SelectedLanguages.Add(language);
            SelectedLanguage = language;
        }

        private void RemoveLanguage()
        {
            var language = SelectedLanguage;
            // The command guard lets this run only for added languages, so loaded ones are never
            // dropped.
            _newLanguages.Remove(language);
            SelectedLanguages.Remove(language);
            SelectedLanguage = null;
        }

        private void UpdateAvailableLanguages()
        {
            // Neutral cultures are bare languages such as 'fr'; specific cultures add a region,
            // such as 'fr-FR'.
            var types = ShowSubLanguages ? CultureTypes.NeutralCultures | CultureTypes.SpecificCultures : CultureTypes.NeutralCultures;
            var search = SearchText ?? string.Empty;
            AvailableLanguages.Clear();
            // The invariant culture has an empty name and is left out. A culture matches if its
            // English name contains the search text or its code starts with it, so 'fr' finds code
            // 'fr' and also 'Afrikaans'. Results are sorted by English name using the current
            // culture.
            foreach (var culture in CultureInfo.GetCultures(types)
                .Where(c => c.Name.Length > 0 && (c.EnglishName.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0 || c.Name.StartsWith(search, StringComparison.OrdinalIgnoreCase)))
                .OrderBy(c => c.EnglishName, StringComparer.CurrentCulture))
            {
                // The culture code stored here becomes the language's Locale when it is inserted.
                AvailableLanguages.Add(new LanguageItem { LanguageCode = culture.Name, DisplayName = culture.EnglishName });
            }
        }
    }
}
