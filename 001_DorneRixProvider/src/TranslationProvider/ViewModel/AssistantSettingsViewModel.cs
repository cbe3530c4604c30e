/*
 * Backs the assistant settings dialog: it loads prompts, model connections and translation options
 * from the configuration manager into bindable properties, lets the user change them, and writes
 * them back only when saving succeeds. Prompts and connections are kept in observable collections
 * that the add, edit, duplicate, remove and move commands change in place, while the removed ids
 * build up in separate lists. A search query filters the prompt list the view sees and turns off
 * reordering until it is cleared. SaveChanges first tests the selected connection, then copies
 * every value into the settings objects, renumbers the prompt order, saves and closes the window.
 */
using DorneRix.Provider.API.Interfaces;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Commands;
using DorneRix.Provider.Controls;
using DorneRix.Provider.Extensions;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Model;
using DorneRix.Provider.TranslationProvider.View;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using NLog.Fluent;
using System;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NLog;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
    public class AssistantSettingsViewModel : BaseModel, IDisposable
    {
        readonly Logger _logger = LogManager.GetCurrentClassLogger();
            
        /// <summary>
        /// The dialog this view model drives: it is the owner of the providers window, and
        /// SaveChanges checks whether it is active, sets its DialogResult and closes it.
        /// </summary>
        readonly Window _window;
        /// <summary>
        /// The settings object holds prompts and translation options, and _configuration holds the
        /// connections; both come from the configuration manager and are written to only in
        /// SaveChanges.
        /// </summary>
        readonly AIProviderSettings _settings;
        readonly IConfigurationManager _configurationManager;
        readonly IAIConfiguration _configuration;

        string _windowTitle;

        /// <summary>
        /// Index of the tab page shown in the dialog; the constructor resets it to the first page.
        /// </summary>
        int _selectedPage;
        /// <summary>
        /// Full, unfiltered prompt list; the public PromptItems getter passes it through Filtered
        /// with the search query, so add, remove and move operations act on this field.
        /// </summary>
        ObservableCollection<ModelPrompt> _promptItems;
        /// <summary>
        /// Multi-selection coming from the grid as a non-generic IList; RemovePromptItem deletes
        /// every prompt in it, and its setter copies the first item into _selectedPrompt.
        /// </summary>
        private IList _selectedPromptItems;
        private ModelPrompt _selectedPrompt;
        private bool _autoTranslate;
        private bool _includeTags;
        private bool _useCachedResults;
        private bool _useTerminologyProvider;

        private int _translationMatchValue;
        private bool _includeTranslation;
        private bool _ignoreTranslated;

        private int _maxContextSegments;
        private bool _includeContextSegments;

        /// <summary>
        /// Id of the connection that was selected when the dialog opened, or null if none matched.
        /// </summary>
        private string _selectedConnectionOnInit;
        private string _searchQuery;
        /// <summary>
        /// True only while the search query is empty; CanMoveItem returns it, so prompts can only
        /// be reordered in the unfiltered list.
        /// </summary>
        private bool _canUpdateList;
        private ObservableCollection<ModelConnection> _connections;
        private ModelConnection _selectedConnection;
        /// <summary>
        /// Ids of connections and prompts deleted during this session, seeded from the
        /// configuration manager and handed back to it only in SaveChanges.
        /// </summary>
        private List<string> _removedConnections;
        private List<string> _removedPrompts;

        private ICommand _movePromptItemUpCommand;
        private ICommand _movePromptItemDownCommand;
        private ICommand _addPromptItemCommand;
        private ICommand _editPromptItemCommand;
        private ICommand _duplicatePromptItemCommand;
        private ICommand _removePromptItemCommand;
        private ICommand _mouseDoubleClickCommand;
        private ICommand _saveCommand;
        private ICommand _helpCommand;
        private ICommand _clearCacheCommand;

        private ICommand _addModelItemCommand;
        private ICommand _editModelItemCommand;
        private ICommand _removeModelItemCommand;
        private ICommand _manageProvidersCommand;
        private ICommand _clearSearchCommand;

        /// <summary>
        /// Prompts in the grid's current sort order, supplied through the public SortedPromptItems
        /// setter; the parameterless UpdatePromptOrder renumbers prompts from it.
        /// </summary>
        private IEnumerable _sortedPromptItems;

        private int _termbaseMaxResultCount;

        /// <summary>
        /// Loads every editable value from the configuration manager. The prompt and connection
        /// arguments must not be null, because their Id values pick the rows that start out
        /// selected.
        /// </summary>
        public AssistantSettingsViewModel(Window window, IConfigurationManager configurationManager, Prompt prompt, Connection connection)
        {
            _window = window;
            WindowTitle = PluginResources.WindowTitle_Settings;

            _configurationManager = configurationManager;
            _configuration = _configurationManager.Configuration;
            _settings = _configurationManager.AIProviderSettings;
            ClearCache = false;

            // The collections are new copies, so adding or removing entries does not touch the
            // stored lists until SaveChanges assigns them back; the entries themselves are shared,
            // so an edit changes them directly.
            Connections = new ObservableCollection<ModelConnection>(_configuration.Connections);
            _removedConnections = new List<string>(_configurationManager.RemovedConnections);
            _removedPrompts = new List<string>(_configurationManager.RemovedPrompts);

            // If no connection has a matching Id, SelectedConnection keeps its default of null,
            // and Save will refuse to continue until the user picks one.
            var initialConnection = _connections?.FirstOrDefault(a => a.Id == connection.Id);
            if (initialConnection != null)
            {
                SelectedConnection = initialConnection;
            }

            _selectedConnectionOnInit = SelectedConnection?.Id;

            // Falls back to 10 when no value comes through from the settings.
            TermbaseMaxResultCount = _settings?.TermbaseMaxResultCount ?? 10;
            AutoTranslate = _settings.AutoTranslate;
            UseTerminologyProvider = _settings.UseTerminologyProvider;
            IncludeTags = _settings.IncludeTags;
            UseCachedResults = _settings.UseCachedResults;

            IncludeTranslation = _settings.IncludeTranslation;
            IgnoreTranslated = _settings.IgnoreTranslated;
            TranslationMatchValue = _settings.TranslationMatchValue;

            // A stored count of 0 means context is off. For example, 0 gives
            // IncludeContextSegments false and shows 1 in the count field, while a stored 3 gives
            // true and 3; SaveChanges turns the unchecked state back into 0.
            IncludeContextSegments = _settings.MaxContextSegments > 0;
            MaxContextSegments = _settings.MaxContextSegments > 0 ? _settings.MaxContextSegments : 1;

            // Uses the PromptItems setter so that PromptsCount is raised; SelectedPrompt then sets
            // each prompt's Selected flag so only the one with the given Id is marked.
            PromptItems = new ObservableCollection<ModelPrompt>(_settings.Prompts);
            SelectedPrompt = PromptItems.FirstOrDefault(p => p.Id == prompt.Id);

            // Reordering starts out enabled because the search query starts out empty.
            CanUpdateList = true;
            SelectedPage = 0; // Reset to first page
        }

        /// <summary>
        /// Each command property creates its handler on the first read and caches it in its field,
        /// so bindings always receive the same instance.
        /// </summary>
        public ICommand MovePromptItemUpCommand
        {
            get
            {
                if (_movePromptItemUpCommand == null)
                {
                    // CanMoveItem is the second argument, so moving up or down follows
                    // CanUpdateList and is off while a search filter is active.
                    _movePromptItemUpCommand = new CommandHandler(MovePromptItemUp, CanMoveItem);
                }

                return _movePromptItemUpCommand;
            }
        }

        public ICommand MovePromptItemDownCommand
        {
            get
            {
                if (_movePromptItemDownCommand == null)
                {
                    _movePromptItemDownCommand = new CommandHandler(MovePromptItemDown, CanMoveItem);
                }

                return _movePromptItemDownCommand;
            }
        }
        
        public ICommand MouseDoubleClickPromptCommand
        {
            get
            {
                if (_mouseDoubleClickCommand == null)
                {
                    _mouseDoubleClickCommand = new CommandHandler(MouseDoubleClickPrompt);
                }

                return _mouseDoubleClickCommand;
            }
        }

        public ICommand AddPromptItemCommand
        {
            get
            {
                if (_addPromptItemCommand == null)
                {
                    _addPromptItemCommand = new CommandHandler(AddPromptItem);
                }

                return _addPromptItemCommand;
            }
        }

        public ICommand EditPromptItemCommand
        {
            get
            {
                if (_editPromptItemCommand == null)
                {
                    _editPromptItemCommand = new CommandHandler(EditPromptItem);
                }

                return _editPromptItemCommand;
            }
        }

        public ICommand DuplicatePromptItemCommand
        {
            get
            {
                if (_duplicatePromptItemCommand == null)
                {
                    _duplicatePromptItemCommand = new CommandHandler(DuplicatePromptItem);
                }

                return _duplicatePromptItemCommand;
            }
        }

        public ICommand RemovePromptItemCommand
        {
            get
            {
                if (_removePromptItemCommand == null)
                {
                    _removePromptItemCommand = new CommandHandler(RemovePromptItem);
                }

                return _removePromptItemCommand;
            }
        }

        public ICommand AddModelItemCommand
        {
            get
            {
                if (_addModelItemCommand == null)
                {
                    _addModelItemCommand = new CommandHandler(AddModelItem);
                }

                return _addModelItemCommand;
            }
        }

        public ICommand EditModelItemCommand
        {
            get
            {
                if (_editModelItemCommand == null)
                {
                    _editModelItemCommand = new CommandHandler(EditModelItem);
                }

                return _editModelItemCommand;
            }
        }

        public ICommand RemoveModelItemCommand
        {
            get
            {
                if (_removeModelItemCommand == null)
                {
                    _removeModelItemCommand = new CommandHandler(RemoveModelItem);
                }

                return _removeModelItemCommand;
            }
        }

        public ICommand ManageProvidersCommand
        {
            get
            {
                if (_manageProvidersCommand == null)
                {
                    // Opening the providers window needs the configuration manager, so the command
                    // only allows execution when one is present.
                    _manageProvidersCommand = new CommandHandler(
                        _ => OpenManageProviders(),
                        _ => _configurationManager != null);
                }

                return _manageProvidersCommand;
            }
        }

        /// <summary>
        /// Opens the providers window as a modal dialog owned by this settings window and passes it
        /// the shared configuration manager; the call blocks until that window closes.
        /// </summary>
        private void OpenManageProviders()
        {
            if (_configurationManager == null) return;

            var window = new ManageProvidersWindow();
            var viewModel = new ManageProvidersViewModel(window, _configurationManager);
            window.DataContext = viewModel;
            window.Owner = _window;
            window.ShowDialog();
        }


        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // Saving awaits a connection test, so it goes through the asynchronous handler
                    // instead of CommandHandler.
                    _saveCommand = new AsyncCommandHandler(SaveChanges);
                }

                return _saveCommand;
            }
        }

        public ICommand ClearCacheCommand
        {
            get
            {
                if (_clearCacheCommand == null)
                {
                    _clearCacheCommand = new CommandHandler(ClearCacheItems);
                }

                return _clearCacheCommand;
            }
        }

        public ICommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                {
                    _helpCommand = new CommandHandler(Help);
                }

                return _helpCommand;
            }
        }

        public ICommand ClearSearchCommand
        {
            get
            {
                if (_clearSearchCommand == null)
                {
                    _clearSearchCommand = new CommandHandler(ClearSearch);
                }

                return _clearSearchCommand;
            }
        }

        /// <summary>
        /// Setting an empty query goes through the SearchQuery setter, which turns reordering back
        /// on and refreshes the filtered prompt list.
        /// </summary>
        private void ClearSearch(object parameter)
        {
            SearchQuery = string.Empty;
        }

        /// <summary>
        /// Set to true only by ClearCacheItems; this view model never reads it, and it is exposed
        /// for whatever opened the dialog.
        /// </summary>
        public bool ClearCache { get; private set; }


        /// <summary>
        /// Raises IsConnectionSelected as well, because that value depends on the selection among
        /// the connections.
        /// </summary>
        public ObservableCollection<ModelConnection> Connections
        {
            get => _connections;
            set
            {
                _connections = value;

                OnPropertyChanged("Connections");
                OnPropertyChanged("IsConnectionSelected");
            }
        }

        /// <summary>
        /// Keeps the Selected flag exclusive: each connection in the collection is set to true only
        /// if it is the same instance as the new selection, and setting null clears all of them.
        /// </summary>
        public ModelConnection SelectedConnection
        {
            get => _selectedConnection;
            set
            {
                _selectedConnection = value;

                if (_connections != null)
                {
                    foreach (var p in _connections)
                    {
                        // Null entries are skipped so a gap in the list cannot throw during the
                        // flag update.
                        if (p == null) continue;

                        p.Selected = p == _selectedConnection;
                    }
                }
                else if (_selectedConnection != null)
                {
                    // With no collection there is nothing to clear, so only the chosen connection
                    // is flagged.
                    _selectedConnection.Selected = true;
                }

                OnPropertyChanged("SelectedConnection");
                OnPropertyChanged("IsConnectionSelected");
            }
        }

        /// <summary>
        /// Opens the settings help page through Process.Start, which hands the address to the
        /// system's default handler.
        /// </summary>
        private void Help(object parameter)
        {
            Process.Start("https://docs.example/MideLix2026/DorneRix_Settings");
        }

        /// <summary>
        /// PromptsCount counts the filtered PromptItems, so it drops while a search narrows the
        /// list.
        /// </summary>
        public bool IsConnectionSelected => SelectedConnection != null;
        public int PromptsCount => PromptItems?.Count ?? 0;
        public int ConnectionsCount => Connections?.Count ?? 0;

        /// <summary>
        /// True when one or more prompts are selected; a null selection compares as null, and the
        /// == true check turns that into false.
        /// </summary>
        public bool IsPromptsSelected => (SelectedPromptItems?.Cast<ModelPrompt>().ToList().Count > 0) == true;

        /// <summary>
        /// True only when exactly one prompt is selected; a null selection compares null to 1,
        /// which gives false.
        /// </summary>
        public bool IsPromptSelected => SelectedPromptItems?.Cast<ModelPrompt>().ToList().Count == 1;

        /// <summary>
        /// Returns early when the value does not change, so setting the same page raises no
        /// notification.
        /// </summary>
        public int SelectedPage
        {
            get => _selectedPage;
            set
            {
                if (_selectedPage == value)
                {
                    return;
                }

                _selectedPage = value;
                OnPropertyChanged("SelectedPage");
            }
        }

        /// <summary>
        /// Each read filters _promptItems by the current SearchQuery, which is why the setters that
        /// change the search or the list raise "PromptItems" to make bindings read it again.
        /// </summary>
        public ObservableCollection<ModelPrompt> PromptItems
        {
            get => _promptItems.Filtered(SearchQuery);
            set
            {
                _promptItems = value;
                OnPropertyChanged("PromptItems");
                OnPropertyChanged("PromptsCount");
            }
        }

        /// <summary>
        /// Raises the two selection flags and PromptsCount because all three depend on this list.
        /// </summary>
        public IList SelectedPromptItems
        {
            get => _selectedPromptItems;
            set
            {
                _selectedPromptItems = value;

                OnPropertyChanged("SelectedPromptItems");

                // Assigns the field, not the SelectedPrompt property, so the prompts' Selected
                // flags are not updated and no SelectedPrompt change is raised here.
                _selectedPrompt = _selectedPromptItems?.Cast<ModelPrompt>().ToList().FirstOrDefault();

                OnPropertyChanged("IsPromptsSelected");
                OnPropertyChanged("IsPromptSelected");
                OnPropertyChanged("PromptsCount");
            }
        }

        /// <summary>
        /// The equality guard keeps notifications from being raised when the value does not change.
        /// </summary>
        public bool CanUpdateList
        {
            get => _canUpdateList;
            set
            {
                if (_canUpdateList == value) return;

                _canUpdateList = value;
                OnPropertyChanged("CanUpdateList");
            }
        }

        /// <summary>
        /// Returns early on an unchanged value. Any non-empty query sets CanUpdateList to false,
        /// which turns off reordering until the query is cleared again.
        /// </summary>
        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                if (_searchQuery == value)
                {
                    return;
                }

                CanUpdateList = string.IsNullOrEmpty(value);

                _searchQuery = value;
                OnPropertyChanged("SearchQuery");
                OnPropertyChanged("CanUpdateList");
                // Raising PromptItems makes the view run the filtering getter again with the new
                // query.
                OnPropertyChanged("PromptItems");
            }
        }

        /// <summary>
        /// Like SelectedConnection, it marks only the matching prompt instance in _promptItems as
        /// Selected and clears the rest, then raises the dependent selection and count properties.
        /// </summary>
        public ModelPrompt SelectedPrompt
        {
            get => _selectedPrompt;
            set
            {
                _selectedPrompt = value;

                if (_promptItems != null)
                {
                    foreach (var p in _promptItems)
                    {
                        if (p == null) continue;

                        p.Selected = p == _selectedPrompt;
                    }
                }
                else if (_selectedPrompt != null)
                {
                    _selectedPrompt.Selected = true;
                }

                OnPropertyChanged("SelectedPrompt");
                OnPropertyChanged("IsPromptsSelected");
                OnPropertyChanged("IsPromptSelected");
                OnPropertyChanged("PromptsCount");
            }
        }

        public int TranslationMatchValue
        {
            get => _translationMatchValue;
            set
            {
                _translationMatchValue = value;
                OnPropertyChanged("TranslationMatchValue");
            }
        }

        public int MaxContextSegments
        {
            get => _maxContextSegments;
            set
            {
                _maxContextSegments = value;
                OnPropertyChanged("MaxContextSegments");
            }
        }

        /// <summary>
        /// Turning context on while the count is below 1 raises it to 1, so an enabled setting
        /// never carries a zero count.
        /// </summary>
        public bool IncludeContextSegments
        {
            get => _includeContextSegments;
            set
            {
                _includeContextSegments = value;
                if (_includeContextSegments && _maxContextSegments < 1)
                {
                    MaxContextSegments = 1;
                }

                OnPropertyChanged("IncludeContextSegments");
            }
        }

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                OnPropertyChanged("WindowTitle");
            }
        }

        public int TermbaseMaxResultCount
        {
            get => _termbaseMaxResultCount;
            set
            {
                _termbaseMaxResultCount = value;
                OnPropertyChanged("TermbaseMaxResultCount");
            }
        }

        public bool AutoTranslate
        {
            get => _autoTranslate;
            set
            {
                _autoTranslate = value;
                OnPropertyChanged("AutoTranslate");
            }
        }

        public bool IncludeTranslation
        {
            get => _includeTranslation;
            set
            {
                _includeTranslation = value;
                OnPropertyChanged("IncludeTranslation");
            }
        }

        public bool IgnoreTranslated
        {
            get => _ignoreTranslated;
            set
            {
                _ignoreTranslated = value;
                OnPropertyChanged("IgnoreTranslated");
            }
        }

        public bool UseTerminologyProvider
        {
            get => _useTerminologyProvider;
            set
            {
                _useTerminologyProvider = value;
                OnPropertyChanged("UseTerminologyProvider");
            }
        }

        public bool IncludeTags
        {
            get => _includeTags;
            set
            {
                _includeTags = value;
                OnPropertyChanged("IncludeTags");
            }
        }

        public bool UseCachedResults
        {
            get => _useCachedResults;
            set
            {
                _useCachedResults = value;
                OnPropertyChanged("UseCachedResults");
            }
        }


        /// <summary>
        /// Opens the prompt dialog in add mode with a fresh prompt; after it closes, the grid
        /// passed as the parameter gets focus and its last row, where a new prompt ends up, is
        /// selected.
        /// </summary>
        private void AddPromptItem(object parameter)
        {
            OpenAppendPromptItem(new ModelPrompt
            {
                Id = Guid.NewGuid().ToString(),
            }, false);
        
            // UpdateLayout runs before the row lookup so the grid has rebuilt its rows;
            // ContainerFromIndex can still return no row for a virtualized item, which the type
            // check covers.
            if (parameter is DataGrid grid)
            {
                grid.ForceCursor = true;
                Keyboard.Focus(grid);
                var lastIndex = grid.Items.Count - 1;
                grid.UpdateLayout();
                if (lastIndex > -1)
                {
                    grid.SelectedIndex = lastIndex;
                    grid.ScrollIntoView(grid.Items[lastIndex]);
                    if (grid.ItemContainerGenerator.ContainerFromIndex(lastIndex) is DataGridRow row)
                    {
                        row.IsSelected = true;
                        row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }

        }

        /// <summary>
        /// Does nothing without a selected prompt; otherwise it edits that prompt in the dialog and
        /// then restores the grid's focus and selection to the same row.
        /// </summary>
        private void EditPromptItem(object parameter)
        {
            if (SelectedPrompt == null)
            {
                return;
            }

            OpenAppendPromptItem(SelectedPrompt, true);

            if (parameter is DataGrid grid)
            {
                // The index is read before the grid is refreshed, so the same position can be
                // selected again afterwards.
                var selected = grid.SelectedIndex;

                grid.ForceCursor = true;
                Keyboard.Focus(grid);
                grid.UpdateLayout();
                if (selected > -1)
                {
                    grid.SelectedIndex = selected;
                    grid.ScrollIntoView(grid.Items[selected]);
                    if (grid.ItemContainerGenerator.ContainerFromIndex(selected) is DataGridRow row)
                    {
                        row.IsSelected = true;
                        row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }

        /// <summary>
        /// Copies every content field of the selected prompt under a new Id and a name that is not
        /// yet taken, then opens the copy in add mode so the user can change it before it is added.
        /// </summary>
        private void DuplicatePromptItem(object parameter)
        {
            if (SelectedPrompt == null || SelectedPrompt.IsEmpty())
            {
                return;
            }

            var duplicatedPrompt = new ModelPrompt
            {
                Id = Guid.NewGuid().ToString(),
                Name = GetUniquePromptName(SelectedPrompt.Name),
                SystemText = SelectedPrompt.SystemText,
                Text = SelectedPrompt.Text,
                Mode = SelectedPrompt.Mode,
                IncludeComment = SelectedPrompt.IncludeComment,
                CommentPrompt = SelectedPrompt.CommentPrompt
            };

            OpenAppendPromptItem(duplicatedPrompt, false);
        }

        /// <summary>
        /// Builds a prompt name that no existing prompt uses. For example, with base "Draft", if
        /// "Copy of Draft" and "Copy of Draft (2)" already exist, it returns "Copy of Draft (3)".
        /// Suffixes start at 2, and the check runs on the full unfiltered list.
        /// </summary>
        private string GetUniquePromptName(string baseName)
        {
            var candidate = $"Copy of {baseName}";

            if (!_promptItems.Any(a => a.Name == candidate))
            {
                return candidate;
            }

            var counter = 2;
            while (_promptItems.Any(a => a.Name == $"{candidate} ({counter})"))
            {
                counter++;
            }

            return $"{candidate} ({counter})";
        }

        /// <summary>
        /// Works only when a grid is passed in. It removes each selected prompt and records its Id
        /// as removed, renumbers the rest, then selects a row that is still there.
        /// </summary>
        private void RemovePromptItem(object parameter)
        {
            if (parameter is DataGrid grid)
            {
                var selected = grid.SelectedIndex;
                // Names are collected first, and each prompt is then found again by name in the
                // full list, so when two prompts share a name, the first one in the list is the
                // one removed.
                var items = _selectedPromptItems.Cast<ModelPrompt>().ToList().Select(a => a.Name).ToList();
                foreach (var id in items)
                {
                    var item = _promptItems.FirstOrDefault(a => a.Name == id);

                    if (item != null)
                    {
                        _removedPrompts.Add(item.Id);
                        _promptItems.Remove(item);
                    }
                }

                // Closes the gaps left by the removals, so Order runs 0, 1, 2 and so on again.
                UpdatePromptOrder(_promptItems);

                OnPropertyChanged("PromptItems");
                OnPropertyChanged("PromptsCount");

                grid.ForceCursor = true;
                Keyboard.Focus(grid);
                grid.UpdateLayout();
                if (grid.Items.Count > 0)
                {
                    // Keeps the old index unless it now falls past the end. For example, selecting
                    // index 4 of 5 and removing one row leaves 4 rows, and the loop moves the
                    // selection to 3; an index of -1 becomes 0.
                    selected = Math.Max(selected, 0);
                    if (selected > 0)
                    {
                        while (selected > -1 && selected > grid.Items.Count - 1)
                        {
                            selected --;
                        }
                    }

                    grid.SelectedIndex = selected;
                    grid.ScrollIntoView(grid.Items[selected]);
                    if (grid.ItemContainerGenerator.ContainerFromIndex(selected) is DataGridRow row)
                    {
                        row.IsSelected = true;
                        row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the selected prompt with the one above it, both in the list and in their Order
        /// values, then selects and focuses the moved row in the grid.
        /// </summary>
        private void MovePromptItemUp(object parameter)
        {
            var resource = SelectedPrompt;
            // The position is taken from the filtered view, but the move is made on _promptItems;
            // CanMoveItem allows this only when no search is active, when both lists line up.
            var index = PromptItems.IndexOf(SelectedPrompt);
            if (index > 0)
            {
                // For example, at index 3 the prompt above gets Order 3 and the selected prompt
                // gets Order 2, which matches their positions after the Move.
                var changingItem = PromptItems[index - 1];
                changingItem.Order = index;

                resource.Order = index - 1;

                _promptItems.Move(index, index - 1);
                OnPropertyChanged("PromptItems");

                if (parameter is SortAwareDataGrid grid)
                {
                    grid.Focus();
                    grid.ForceCursor = true;
                    grid.UpdateLayout();
                    // Order is used as the row index here, so this step depends on Order matching
                    // the list position, as the swap above keeps it.
                    grid.SelectedIndex = resource.Order;
                    grid.ScrollIntoView(grid.Items[resource.Order]);
                    grid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    if (grid.ItemContainerGenerator.ContainerFromIndex(resource.Order) is DataGridRow row)
                    {
                        row.IsSelected = true;
                        grid.CurrentCell = new DataGridCellInfo(grid.Items[grid.SelectedIndex], grid.Columns[0]);
                        row.Focus();
                        row.ForceCursor = true;
                        Keyboard.Focus(row);
                    }
                }
            }
        }

        /// <summary>
        /// Works like MovePromptItemUp but swaps with the prompt below; the bounds check leaves the
        /// last row, or a prompt not found (index -1), unchanged.
        /// </summary>
        private void MovePromptItemDown(object parameter)
        {
            var resource = SelectedPrompt;
            var index = PromptItems.IndexOf(SelectedPrompt);
            if (index > -1 && index < PromptItems.Count - 1)
            {
                var changingItem = PromptItems[index + 1];
                changingItem.Order = index;

                resource.Order = index + 1;

                _promptItems.Move(index, index + 1);
                OnPropertyChanged("PromptItems");

                if (parameter is SortAwareDataGrid grid)
                {
                    grid.Focus();
                    grid.ForceCursor = true;
                    grid.UpdateLayout();
                    grid.SelectedIndex = resource.Order;
                    grid.ScrollIntoView(grid.Items[resource.Order]);
                    grid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    if (grid.ItemContainerGenerator.ContainerFromIndex(resource.Order) is DataGridRow row)
                    {
                        row.IsSelected = true;
                        grid.CurrentCell = new DataGridCellInfo(grid.Items[grid.SelectedIndex], grid.Columns[0]);
                        row.Focus();
                        row.ForceCursor = true;
                        Keyboard.Focus(row);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a prompt to a given position, clamps that position into the list's range, then
        /// renumbers Order for every prompt so it matches the new positions.
        /// </summary>
        public void MovePromptToIndex(ModelPrompt dragged, int newIndex)
        {
            if (dragged == null)
            {
                return;
            }

            var oldIndex = _promptItems.IndexOf(dragged);
            if (oldIndex < 0)
            {
                return;
            }

            // Out-of-range targets are clamped, not rejected. For example, with 4 prompts a target
            // of 10 becomes 3 and a target of -2 becomes 0.
            if (newIndex < 0)
            {
                newIndex = 0;
            }

            if (newIndex > _promptItems.Count - 1)
            {
                newIndex = _promptItems.Count - 1;
            }

            if (oldIndex == newIndex)
            {
                return;
            }

            _promptItems.Move(oldIndex, newIndex);

            // Every prompt is renumbered, not just the two ends of the move, because every prompt
            // between the old and new positions has shifted by one.
            for (var i = 0; i < _promptItems.Count; i++)
            {
                _promptItems[i].Order = i;
            }

            OnPropertyChanged("PromptItems");
            // Setting SelectedPrompt again updates the Selected flags and selection notifications
            // for the moved prompt.
            SelectedPrompt = dragged;
        }

        private void MouseDoubleClickPrompt(object parameter)
        {
            if (SelectedPrompt != null)
            {
                OpenAppendPromptItem(SelectedPrompt, true);
            }
        }

        /// <summary>
        /// Shows the prompt dialog for either adding or editing. Only when the dialog returns true
        /// does it apply the result, renumber the order and replace the collection so bindings
        /// refresh.
        /// </summary>
        private void OpenAppendPromptItem(ModelPrompt prompt, bool isEditMode)
        {
            // The dialog receives a snapshot of the current prompt list, not the live collection.
            var viewModel = new AppendPromptViewModel(prompt, _promptItems.ToList(), true, isEditMode);

            var window = new AppendPromptWindow(viewModel,null);
            var modalResult = window.ShowDialog();
            if (modalResult.HasValue && modalResult.Value)
            {
                if (isEditMode)
                {
                    // The prompt being edited is found again by its current name, which the dialog
                    // has not yet changed, and then the dialog's values are copied onto it.
                    var edit = _promptItems.FirstOrDefault(a => a.Name == prompt.Name);
                    if (edit != null)
                    {
                        edit.Name = viewModel.Name;
                        edit.Text = viewModel.Text;
                        edit.SystemText = viewModel.SystemText;
                        edit.Mode = viewModel.Mode;

                        edit.IncludeComment = viewModel.IncludeComment;
                        edit.CommentPrompt = viewModel.CommentPrompt;
                    }
                }
                else
                {
                    // In add mode the stored prompt always gets a newly generated Id; the Id of
                    // the prompt passed in is not reused.
                    _promptItems.Add(new ModelPrompt
                    {
                        Id = Guid.NewGuid().ToString(),
                        SystemText = viewModel.SystemText,
                        Name = viewModel.Name,
                        Text = viewModel.Text,
                        Mode = viewModel.Mode,

                        IncludeComment = viewModel.IncludeComment,
                        CommentPrompt = viewModel.CommentPrompt
                    });
                }

                UpdatePromptOrder(_promptItems);

                // Reassigning through the setter raises PromptItems and PromptsCount for the
                // rebuilt collection.
                PromptItems = new ObservableCollection<ModelPrompt>(_promptItems);

                OnPropertyChanged("SelectedPrompt");
                OnPropertyChanged("PromptsCount");
            }
        }

        /// <summary>
        /// Used before saving. While a search is active it only clears the search and enables the
        /// list again; otherwise it rebuilds PromptItems in the grid's sorted order, gives each
        /// prompt an Order equal to its position and keeps the selection by Id.
        /// </summary>
        private void UpdatePromptOrder()
        {
            if (!CanUpdateList)
            {
                CanUpdateList = true;
                SearchQuery = string.Empty;
            }
            else
            {
                if (SortedPromptItems == null) return;

                // The selected Id is saved before the list is cleared, so the selection can be
                // matched again by Id as the items are added back.
                var items = SortedPromptItems.OfType<ModelPrompt>().ToList();
                var selectedPromptId = SelectedPrompt?.Id;

                PromptItems.Clear();
                for (int i = 0, iLen = items.Count; i < iLen; i++)
                {
                    ModelPrompt item = items[i];

                    item.Order = i;
                    PromptItems.Add(item);

                    if (item.Id == selectedPromptId)
                    {
                        SelectedPrompt = item;
                    }
                }

                // If the earlier selection is not in the sorted list, the first prompt becomes
                // selected; on an empty list this stays null.
                if (SelectedPrompt == null)
                {
                    SelectedPrompt = PromptItems.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Makes Order unique and continuous. Duplicates are first moved to the smallest unused
        /// value, then all prompts are numbered 0 to n-1 by Order. For example, orders 0, 0, 3
        /// become 0, 1, 3 and then 0, 1, 2. OrderBy is stable, so equal values keep their list
        /// order.
        /// </summary>
        private static void UpdatePromptOrder(IReadOnlyCollection<ModelPrompt> prompts)
        {
            var orderList = new List<int>();
            foreach (var prompt in prompts.OrderBy(a => a.Order))
            {
                if (!orderList.Contains(prompt.Order))
                {
                    orderList.Add(prompt.Order);
                }
                else
                {
                    int order = 0;
                    while (orderList.Contains(order))
                    {
                        order++;
                    }

                    prompt.Order = order;
                    orderList.Add(order);
                }
            }

            // The second pass closes gaps left by removed prompts or by high Order values.
            var startIndex = 0;
            foreach (var prompt in prompts.OrderBy(a => a.Order))
            {
                prompt.Order = startIndex;
                startIndex++;
            }
        }

        /// <summary>
        /// Opens the connection dialog in add mode with a new, empty connection.
        /// </summary>
        private void AddModelItem(object parameter)
        {
            OpenAppendModelItem(new ModelConnection
            {
                Id = Guid.NewGuid().ToString()
            }, false);
        }

        private void EditModelItem(object parameter)
        {
            if (SelectedConnection != null)
            {
                OpenAppendModelItem(SelectedConnection, true);
            }
        }

        /// <summary>
        /// Removes the selected connection, records its Id for deletion on save and selects the
        /// first remaining connection, or none if the list is now empty.
        /// </summary>
        private void RemoveModelItem(object parameter)
        {
            if (SelectedConnection != null)
            {
                _removedConnections.Add(SelectedConnection.Id);
                
                Connections.Remove(SelectedConnection);

                SelectedConnection = Connections.FirstOrDefault();
            }

            OnPropertyChanged("PromptItems");
            OnPropertyChanged("ConnectionsCount");
        }

        /// <summary>
        /// Shows the connection dialog, which receives the live connection list and the
        /// configuration manager. On a true result it copies the dialog's fields onto the edited
        /// connection, or adds a new one with a fresh Id, then rebuilds the collection and selects
        /// the connection by its new name.
        /// </summary>
        private void OpenAppendModelItem(ModelConnection model, bool isEditMode)
        {
            var window = new AppendModelWindow();
            var viewModel = new AppendModelViewModel(
                window,
                model,
                _connections,
                isEditMode,
                configurationManager: _configurationManager);
            window.DataContext = viewModel;
            var modalResult = window.ShowDialog();
            if (modalResult.HasValue && modalResult.Value)
            {
                if (isEditMode)
                {
                    // Matching uses the connection's name before the edit, as with prompts, so the
                    // first connection with that name gets the changes.
                    var edit = _connections.FirstOrDefault(a => a.Name == model.Name);
                    if (edit != null)
                    {
                        edit.Name = viewModel.Name;
                        edit.Endpoint = viewModel.Endpoint;
                        edit.Model = viewModel.Model;
                        edit.ModelsPath = viewModel.ModelsPath;
                        edit.ApiKey = viewModel.ApiKey;
                        edit.AuthScheme = viewModel.AuthScheme;
                        edit.Provider = viewModel.Provider;
                        edit.IsReasoningModel = viewModel.IsReasoningModel;
                        // Parameter values and extra parameters are rebuilt by the dialog's view
                        // model from its current inputs, not copied as they were.
                        edit.ParameterValues = viewModel.CollectParameterValues();
                        edit.ExtraParameters = viewModel.BuildExtraParametersForConnection();
                    }
                }
                else
                {
                    _connections.Add(new ModelConnection()
                    {
                        Id = Guid.NewGuid().ToString(),
                        Name = viewModel.Name,
                        Endpoint = viewModel.Endpoint,
                        Model = viewModel.Model,
                        ModelsPath = viewModel.ModelsPath,
                        ApiKey = viewModel.ApiKey,
                        AuthScheme = viewModel.AuthScheme,
                        Provider = viewModel.Provider,
                        IsReasoningModel = viewModel.IsReasoningModel,
                        ParameterValues = viewModel.CollectParameterValues(),
                        ExtraParameters = viewModel.BuildExtraParametersForConnection()
                    });
                }

                Connections = new ObservableCollection<ModelConnection>(_connections);

                // The selection is first cleared and then set to the first connection whose name
                // equals the name in the dialog.
                SelectedConnection = null;
                SelectedConnection = Connections.FirstOrDefault(a => a.Name == viewModel.Name);

                OnPropertyChanged("Connections");
                OnPropertyChanged("SelectedConnection");
                OnPropertyChanged("ConnectionsCount");
            }
        }

        public IEnumerable SortedPromptItems
        {
            get => _sortedPromptItems;
            set
            {
                _sortedPromptItems = value;
                OnPropertyChanged("SortedPromptItems");
            }
        }

        /// <summary>
        /// Only sets the ClearCache flag and shows an information message; no cache is cleared
        /// here.
        /// </summary>
        private async void ClearCacheItems(object parameter)
        {
            ClearCache = true;
            MessageBox.Show(PluginResources.MessageBox_InProcess_chage_will_be_reset, PluginResources.Plugin_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Runs the save in order: it needs a selected connection, then a passing connection test,
        /// then copies the removed ids, connections, prompts and options into the configuration
        /// objects, and finally saves and closes the dialog.
        /// </summary>
        private async Task SaveChanges(object parameter)
        {
            // Without a selected connection nothing is tested or saved, and the dialog stays open.
            if (SelectedConnection == null)
            {
                MessageBox.Show(PluginResources.Error_Message_Selected_Connection_Null, PluginResources.DorneRixProvider_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // A failed test has already shown its own message, so it returns here and none of the
            // values are copied over.
            var validConnection = await IsValidConfiguration();
            if (!validConnection)
            {
                return;
            }

            _configurationManager.RemovedPrompts = _removedPrompts;
            _configurationManager.RemovedConnections = _removedConnections;

            _configuration.Connections = Connections.ToList();
            // Must run before PromptItems is read below, so the saved prompts carry the grid's
            // order or come unfiltered when a search was active.
            UpdatePromptOrder();

            _settings.Prompts = PromptItems.ToList();
            _settings.AutoTranslate = AutoTranslate;
            _settings.UseTerminologyProvider = UseTerminologyProvider;
            _settings.IncludeTags = IncludeTags;
            _settings.IncludeTranslation = IncludeTranslation;
            _settings.IgnoreTranslated = IgnoreTranslated;
            _settings.UseCachedResults = UseCachedResults;
            _settings.TranslationMatchValue = TranslationMatchValue;
            _settings.TermbaseMaxResultCount = TermbaseMaxResultCount;
            // Zero is the stored value for turned-off context. For example, unchecking with a
            // count of 5 saves 0, and the constructor later shows that as unchecked with a count
            // of 1.
            _settings.MaxContextSegments = IncludeContextSegments ? MaxContextSegments : 0;

            // If the window is no longer active at this point, the in-memory settings have already
            // been updated, but Save is not called and the window is not closed.
            if (!_window.IsActive)
            {
                return;
            }
            
            // The configuration is persisted before DialogResult is set, so a true result always
            // means the save has run.
            _configurationManager.Save();

            _window.DialogResult = true;
            _window?.Close();
        }

        /// <summary>
        /// Returns whether the selected connection can be used. Providers whose descriptor uses the
        /// CLI transport pass without a test; all others go through an asynchronous connection test
        /// with a wait cursor.
        /// </summary>
        private async Task<bool> IsValidConfiguration()
        {
            var providerName = SelectedConnection?.Provider;
            // A provider name that is missing or empty, or that does not resolve to a descriptor,
            // falls through to the network test.
            if (!string.IsNullOrEmpty(providerName) &&
                API.Implementations.BuiltInDescriptors.Resolve(providerName)?.Transport == API.Abstractions.Transport.Cli)
            {
                return true;
            }

            try
            {
                // Shows the wait cursor for the duration of the test; the finally block clears it
                // again if the test throws.
                Mouse.OverrideCursor = Cursors.Wait;
                var result = await API.Implementations.ConfigurationTester.TestAsync(SelectedConnection, Services.DrarovexCloudIdentity.ApplyTo);
                Mouse.OverrideCursor = null;
                // A message is shown only on failure, with the error code and message from the
                // test.
                if (!result.Successful)
                {
                    MessageBox.Show(result.Successful ? PluginResources.Message_Connection_Successful : PluginResources.Message_Connection_Failed + "\n\nCode: "+result.ErrorCode + "\nMessage: " + result.ErrorMessage,
                    PluginResources.WindowTitle_Test_Model_Connection, 
                    MessageBoxButton.OK, 
                    result.Successful ? MessageBoxImage.Information : MessageBoxImage.Warning);
                }
                return result.Successful;
            }
            catch (Exception ex)
            {
                // Any exception from the test is shown to the user and leads to the false result
                // below, not to an exception for the caller.
                MessageBox.Show(ex.Message, PluginResources.WindowTitle_Test_Model_Connection, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            return false;
        }

        /// <summary>
        /// Moving is allowed only while CanUpdateList is true, that is, while no search filter is
        /// active.
        /// </summary>
        private bool CanMoveItem(object sender)
        {
            return CanUpdateList;
        }

        /// <summary>
        /// The body is empty, so disposing this view model releases nothing.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
