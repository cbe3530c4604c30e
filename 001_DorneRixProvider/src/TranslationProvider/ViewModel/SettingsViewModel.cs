/*
 * Runs a settings dialog in which the user keeps a list of model connections and a list of
 * prompts, picks one of each, and sets translation and termbase options. The constructor copies
 * both lists from the configuration manager into observable collections and picks selections that
 * match the incoming provider options. Add, edit and duplicate actions open modal dialogs and
 * write their results back into those collections, while removals are tracked by id in separate
 * lists. Saving checks the selection and tests the connection unless its provider uses a CLI
 * transport. It then writes every choice into the provider options, hands the lists back to the
 * configuration manager, saves it, and closes the window with a true dialog result.
 */
using DorneRix.Provider.Commands;
using DorneRix.Provider.Extensions;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Model;
using DorneRix.Provider.TranslationProvider.View;
using DorneRix.Drarovex.Terminology.API;
using NLog;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
    /// <summary>
    /// Every setter below raises OnPropertyChanged for itself. Setters that change a list or a
    /// selection also re-raise IsValid, the count and the is-selected flags, so that values derived
    /// from them refresh as well.
    /// </summary>
    public class SettingsViewModel : BaseModel, IDisposable
    {
        #region Privates

        /// <summary>
        /// The hosting dialog. It owns the manage-providers window, and SaveChanges sets its
        /// DialogResult and closes it.
        /// </summary>
        private readonly Window _window;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This field is not readonly because both the constructor and SaveChanges replace a null
        /// value with a new instance. SaveChanges writes the user's choices into this same object,
        /// so a caller holding the reference sees them.
        /// </summary>
        private ProviderOptions _providerOptions;
        /// <summary>
        /// Prompts live on these AI provider settings and connections live on the configuration
        /// below. Both come from the configuration manager and are overwritten in place just before
        /// Save is called.
        /// </summary>
        private readonly AIProviderSettings _settingsProvider;
        private readonly AIConfiguration _configuration;
        private readonly TerminologyProvider _terminologyProvider;
        private readonly IConfigurationManager _configurationManager;
        private string _windowTitle;

        private ObservableCollection<ModelPrompt> _promptItems;
        private ModelPrompt _selectedPrompt;

        private bool _useTerminologyProvider;
        private bool _useCachedResults;
        private bool _includeTags;
        private int _translationMatchValue;

        private bool _includeTranslation;
        private bool _ignoreTranslated;
        private bool _includeContextSegments;

        private int _termbaseMinimumMatchValue;
        private int _termbaseMaxResultCount;
        /// <summary>
        /// These start as copies of the manager's removed-id lists, so earlier removals are kept.
        /// Ids removed in this dialog reach the manager only when SaveChanges assigns the lists
        /// back.
        /// </summary>
        private List<string> _removedPrompts;
        private List<string> _removedConnections;
        /// <summary>
        /// These are public backing fields. Writing them directly skips the notifications and the
        /// placeholder cleanup that the Connections and SelectedConnection setters perform.
        /// </summary>
        public ObservableCollection<ModelConnection> _connections;
        public ModelConnection _selectedConnection;

        /// <summary>
        /// Each command is built on first read and cached. The selection setters reach these fields
        /// with a null-conditional cast because a command not yet read by the view is still null.
        /// </summary>
        private ICommand _addPromptItemCommand;
        private ICommand _editPromptItemCommand;
        private ICommand _duplicatePromptItemCommand;
        private ICommand _removePromptItemCommand;
        private ICommand _movePromptItemUpCommand;
        private ICommand _movePromptItemDownCommand;
        private ICommand _saveCommand;
        private ICommand _helpCommand;
        private ICommand _addModelItemCommand;
        private ICommand _editModelItemCommand;
        private ICommand _removeModelItemCommand;
        private ICommand _manageProvidersCommand;
        private ICommand _clearCacheCommand;

        /// <summary>
        /// Filled during SaveChanges from the current project, if there is one, and passed to the
        /// default termbase lookup.
        /// </summary>
        private FileBasedProject _project;
        #endregion

        #region Constructor

        public SettingsViewModel(
            Window window,
            ProviderOptions providerOptions,
            IConfigurationManager configurationManager,
            TerminologyProvider terminologyProvider)
        {
            _window = window;
            WindowTitle = PluginResources.WindowTitle_Settings;
            _providerOptions = providerOptions;
            _terminologyProvider = terminologyProvider;

            _configurationManager = configurationManager;

            _configuration = _configurationManager.Configuration;
            _settingsProvider = _configurationManager.AIProviderSettings;

            ClearCache = false;

            // Working copies, so adding ids here does not touch the manager's own lists until a
            // save succeeds.
            _removedConnections = new List<string>(_configurationManager.RemovedConnections);
            _removedPrompts = new List<string>(_configurationManager.RemovedPrompts);

            Connections = new ObservableCollection<ModelConnection>(_configuration.Connections);
            // Selection falls back in three steps. Take the connection whose name matches the
            // options' connection, otherwise one flagged Selected, otherwise the first. For
            // example, with options naming "A" and a list ["B","A"], "A" is chosen; with no "A"
            // and no Selected flag, "B" is chosen.
            SelectedConnection = Connections?.FirstOrDefault(a => a.Name == providerOptions?.Connection?.Name)
                                 ?? Connections?.FirstOrDefault(a => a.Selected)
                                 ?? Connections?.FirstOrDefault();

            // If the options point at a connection id the user removed earlier, a blank connection
            // is put first and selected. The removed connection therefore does not appear as the
            // current choice.
            if (providerOptions != null
                && _configurationManager.RemovedConnections.Any(rc => rc == _providerOptions?.Connection?.Id))
            {
                Connections.Insert(0, new ModelConnection());
                // Assigning SelectedConnection runs UpdateConnectionsList, which removes the first
                // item if IsEmpty reports it empty, while the selection itself keeps the blank
                // object.
                SelectedConnection = Connections.FirstOrDefault();
            }
            else if (providerOptions != null && configurationManager.GetConnection(_providerOptions?.Connection?.Id) == null)
            {
                Connections.Add(_providerOptions.Connection);
                SelectedConnection = _providerOptions.Connection;
            }

            // A null prompt list on the settings becomes an empty collection. The later
            // PromptItems and IsValid reads therefore do not meet a null collection.
            PromptItems = new ObservableCollection<ModelPrompt>(_settingsProvider.Prompts ?? new List<ModelPrompt>());
            // The prompt selection uses the same name, then Selected flag, then first fallback as
            // the connections above.
            SelectedPrompt = PromptItems.FirstOrDefault(a => a.Name == providerOptions?.Prompt?.Name)
                             ?? PromptItems.FirstOrDefault(a => a.Selected)
                             ?? PromptItems.FirstOrDefault();

            // The prompt list follows the same rules as the connection list: a removed prompt id
            // gives a selected blank placeholder, and an unknown id appends the options' own
            // prompt.
            if (providerOptions != null
                && _configurationManager.RemovedPrompts.Any(rp => rp == _providerOptions?.Prompt?.Id))
            {
                PromptItems.Insert(0, new ModelPrompt());
                SelectedPrompt = PromptItems.FirstOrDefault();
            }
            else if (providerOptions != null && configurationManager.GetPrompt(_providerOptions?.Prompt?.Id) == null)
            {
                PromptItems.Add(_providerOptions.Prompt);
                SelectedPrompt = _providerOptions.Prompt;
            }

            // Defaults used when there are no provider options are: at most 10 termbase results, a
            // 70 minimum termbase match, translation match 0, no terminology provider, cached
            // results on, tags included, translation excluded, translated segments ignored, and no
            // context segments.
            TermbaseMaxResultCount = providerOptions?.TermbaseMaxResultCount ?? 10;
            TermbaseMinimumMatchValue = providerOptions?.TermbaseMinimumMatchValue ?? 70;
            TranslationMatchValue = providerOptions?.TranslationMatchValue ?? 0;
            UseTerminologyProvider = _providerOptions?.UseTerminologyProvider ?? false;
            UseCachedResults = _providerOptions?.UseCachedResults ?? true;
            IncludeTags = _providerOptions?.IncludeTags ?? true;
            IncludeTranslation = _providerOptions?.IncludeTranslation ?? false;
            IgnoreTranslated = _providerOptions?.IgnoreTranslated ?? true;
            IncludeContextSegments = _providerOptions?.IncludeContextSegments ?? false;

            // The options object is created only after the defaults above were read through
            // null-conditionals, so that SaveChanges always has an object to fill.
            if (_providerOptions == null)
            {
                _providerOptions = new ProviderOptions();
            }

            // Placeholder cleanup runs once more after both lists and selections are built.
            // IsValid is then raised so the initial state is reported.
            UpdateConnectionsList();
            UpdatePromptList();

            OnPropertyChanged(nameof(IsValid));
        }

        #endregion

        #region Command

        public ICommand AddPromptItemCommand
        {
            // There is no can-execute predicate, so adding a prompt is always enabled.
            get => _addPromptItemCommand ??= new CommandHandler(AddPromptItem);
        }

        public ICommand EditPromptItemCommand
        {
            // Edit, duplicate and remove share CanEditPrompt, which allows them only when a
            // non-empty prompt is selected.
            get => _editPromptItemCommand ??= new CommandHandler(EditPromptItem, CanEditPrompt);
        }

        public ICommand DuplicatePromptItemCommand
        {
            get => _duplicatePromptItemCommand ??= new CommandHandler(DuplicatePromptItem, CanEditPrompt);
        }

        public ICommand RemovePromptItemCommand
        {
            get => _removePromptItemCommand ??= new CommandHandler(RemovePromptItem, CanEditPrompt);
        }

        public ICommand MovePromptItemUpCommand
        {
            get => _movePromptItemUpCommand ??= new CommandHandler(MovePromptItemUp, CanMovePromptUp);
        }

        public ICommand MovePromptItemDownCommand
        {
            get => _movePromptItemDownCommand ??= new CommandHandler(MovePromptItemDown, CanMovePromptDown);
        }

        //models

        public ICommand AddModelItemCommand
        {
            // Adding a connection is always enabled. Edit and remove use CanEditModel.
            get => _addModelItemCommand ??= new CommandHandler(AddModelItem);
        }

        public ICommand EditModelItemCommand
        {
            get => _editModelItemCommand ??= new CommandHandler(EditModelItem, CanEditModel);
        }

        public ICommand RemoveModelItemCommand
        {
            get => _removeModelItemCommand ??= new CommandHandler(RemoveModelItem, CanEditModel);
        }

        public ICommand ManageProvidersCommand
        {
            // The constructor dereferences the configuration manager, so once construction
            // succeeds this predicate is always true.
            get => _manageProvidersCommand ??= new CommandHandler(_ => OpenManageProviders(), _ => _configurationManager != null);
        }

        /// <summary>
        /// Opens the provider management dialog modally, owned by the settings window and sharing
        /// the same configuration manager. The dialog result is ignored, and nothing in this class
        /// is reloaded after it closes.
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

        //general
        public ICommand SaveCommand
        {
            // An async handler is used because SaveChanges awaits the connection test.
            get => _saveCommand ??= new AsyncCommandHandler(SaveChanges);
        }

        public ICommand HelpCommand
        {
            get => _helpCommand ??= new CommandHandler(Help);
        }

        public ICommand ClearCacheCommand
        {
            get => _clearCacheCommand ??= new CommandHandler(ClearCacheItems);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts false and becomes true only through ClearCacheItems. No cache is cleared here;
        /// the flag is only exposed on this property.
        /// </summary>
        public bool ClearCache { get; private set; }

        public bool IncludeTranslation
        {
            get => _includeTranslation;
            set
            {
                _includeTranslation = value;
                OnPropertyChanged(nameof(IncludeTranslation));
            }
        }

        /// <summary>
        /// Replacing the collection re-raises the count, validity and selection flags, because they
        /// all read it.
        /// </summary>
        public ObservableCollection<ModelConnection> Connections
        {
            get => _connections;
            set
            {
                _connections = value;
                OnPropertyChanged(nameof(Connections));
                OnPropertyChanged(nameof(ConnectionsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsConnectionSelected));
            }
        }

        /// <summary>
        /// Placeholder cleanup runs on every assignment, including null. The edit and remove
        /// commands are then asked to re-query CanEditModel.
        /// </summary>
        public ModelConnection SelectedConnection
        {
            get => _selectedConnection;
            set
            {
                _selectedConnection = value;
                UpdateConnectionsList();

                (_editModelItemCommand as CommandHandler)?.RaiseCanExecuteChanged();
                (_removeModelItemCommand as CommandHandler)?.RaiseCanExecuteChanged();

                OnPropertyChanged(nameof(SelectedConnection));
                OnPropertyChanged(nameof(ConnectionsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsConnectionSelected));

            }
        }

        /// <summary>
        /// These counts return 0 when the collection is null rather than throwing.
        /// </summary>
        public int PromptsCount => PromptItems?.Count ?? 0;

        public bool IsConnectionSelected => SelectedConnection != null;

        public int ConnectionsCount => Connections?.Count ?? 0;

        public ObservableCollection<ModelPrompt> PromptItems
        {
            get => _promptItems;
            set
            {
                _promptItems = value;
                OnPropertyChanged(nameof(PromptItems));
                OnPropertyChanged(nameof(PromptsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsPromptSelected));
            }
        }

        /// <summary>
        /// All five prompt commands are refreshed because move up and move down depend on the
        /// selected prompt's position as well as on its presence.
        /// </summary>
        public ModelPrompt SelectedPrompt
        {
            get => _selectedPrompt;
            set
            {
                _selectedPrompt = value;

                (_editPromptItemCommand as CommandHandler)?.RaiseCanExecuteChanged();
                (_duplicatePromptItemCommand as CommandHandler)?.RaiseCanExecuteChanged();
                (_removePromptItemCommand as CommandHandler)?.RaiseCanExecuteChanged();
                (_movePromptItemUpCommand as CommandHandler)?.RaiseCanExecuteChanged();
                (_movePromptItemDownCommand as CommandHandler)?.RaiseCanExecuteChanged();

                UpdatePromptList();

                OnPropertyChanged(nameof(SelectedPrompt));
                OnPropertyChanged(nameof(PromptsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsPromptSelected));
            }
        }

        public bool IsPromptSelected => SelectedPrompt != null;

        /// <summary>
        /// Initialised from the options, but SaveChanges overwrites it with the default termbase's
        /// minimum match value before storing it.
        /// </summary>
        public int TermbaseMinimumMatchValue
        {
            get => _termbaseMinimumMatchValue;
            set
            {
                _termbaseMinimumMatchValue = value;
                OnPropertyChanged(nameof(TermbaseMinimumMatchValue));
            }
        }

        public int TermbaseMaxResultCount
        {
            get => _termbaseMaxResultCount;
            set
            {
                _termbaseMaxResultCount = value;
                OnPropertyChanged(nameof(TermbaseMaxResultCount));
            }
        }

        public int TranslationMatchValue
        {
            get => _translationMatchValue;
            set
            {
                _translationMatchValue = value;
                OnPropertyChanged(nameof(TranslationMatchValue));
            }
        }

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                OnPropertyChanged(nameof(WindowTitle));
            }
        }

        public bool UseTerminologyProvider
        {
            get => _useTerminologyProvider;
            set
            {
                _useTerminologyProvider = value;
                OnPropertyChanged(nameof(UseTerminologyProvider));
            }
        }

        public bool IgnoreTranslated
        {
            get => _ignoreTranslated;
            set
            {
                _ignoreTranslated = value;
                OnPropertyChanged(nameof(IgnoreTranslated));
            }
        }

        public bool IncludeContextSegments
        {
            get => _includeContextSegments;
            set
            {
                _includeContextSegments = value;
                OnPropertyChanged(nameof(IncludeContextSegments));
            }
        }

        /// <summary>
        /// Both values are set only inside SaveChanges, from the default termbase lookup.
        /// </summary>
        public int TermbaseSearchDepth { get; private set; }

        public string TermbaseUri { get; private set; }

        public bool UseCachedResults
        {
            get => _useCachedResults;
            set
            {
                _useCachedResults = value;
                OnPropertyChanged(nameof(UseCachedResults));
            }
        }

        public bool IncludeTags
        {
            get => _includeTags;
            set
            {
                _includeTags = value;
                OnPropertyChanged(nameof(IncludeTags));
            }
        }

        #endregion

        #region Command Methods

        //prompts
        private void AddPromptItem(object parameter)
        {
            // Only a template with a fresh id. On confirmation OpenAppendPromptItem builds its own
            // ModelPrompt with another new id, so this id is not the one stored.
            var prompt = new ModelPrompt
            {
                Id = Guid.NewGuid().ToString(),
            };

            OpenAppendPromptItem(prompt, false);

            // When the command parameter is the prompt grid, the last row is selected and focused
            // afterwards, because that is where an added prompt is appended.
            if (parameter is DataGrid grid)
            {
                // Select the last row
                grid.ForceCursor = true;
                System.Windows.Input.Keyboard.Focus(grid);
                int lastRowIndex = grid.Items.Count - 1;
                // Forces layout so the row container for the new item exists before
                // ContainerFromIndex is called; without it the lookup can return null.
                grid.UpdateLayout();

                // An empty grid gives -1 here, so selection and focus are skipped.
                if (lastRowIndex > -1)
                {
                    grid.SelectedIndex = lastRowIndex;
                    grid.ScrollIntoView(grid.Items[lastRowIndex]);

                    // Set focus on the last row
                    var lastRow = grid.ItemContainerGenerator.ContainerFromIndex(lastRowIndex) as DataGridRow;
                    if (lastRow != null)
                    {
                        lastRow.IsSelected = true;
                        lastRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }

            // If the current selection is an empty placeholder, selection moves to the last
            // prompt.
            if (SelectedPrompt.IsEmpty()) SelectedPrompt = PromptItems.LastOrDefault();
        }
        private void EditPromptItem(object parameter)
        {
            if (SelectedPrompt == null)
            {
                return;
            }

            // The live selected object is passed, and OpenAppendPromptItem edits the first list
            // item with the same name.
            OpenAppendPromptItem(SelectedPrompt, true);

            if (parameter is DataGrid grid)
            {
                // Select the edited row again
                int selectedIndex = grid.SelectedIndex;

                grid.ForceCursor = true;
                System.Windows.Input.Keyboard.Focus(grid);

                grid.UpdateLayout();
                if (selectedIndex > -1)
                {
                    grid.SelectedIndex = selectedIndex;
                    grid.ScrollIntoView(grid.Items[selectedIndex]);

                    // Set focus on the edited row
                    var lastRow = grid.ItemContainerGenerator.ContainerFromIndex(selectedIndex) as DataGridRow;
                    if (lastRow != null)
                    {
                        lastRow.IsSelected = true;
                        lastRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }

        private void DuplicatePromptItem(object parameter)
        {
            // Null or empty selections are ignored, matching CanEditPrompt.
            if (SelectedPrompt == null || SelectedPrompt.IsEmpty())
            {
                return;
            }

            var copyName = GetUniquePromptName(SelectedPrompt.Name);
            // The copy takes the text, mode and comment settings but not Order. It is only a
            // template, since OpenAppendPromptItem creates the stored prompt from the dialog's
            // values.
            var prompt = new ModelPrompt
            {
                Id = Guid.NewGuid().ToString(),
                Name = copyName,
                SystemText = SelectedPrompt.SystemText,
                Text = SelectedPrompt.Text,
                Mode = SelectedPrompt.Mode,
                IncludeComment = SelectedPrompt.IncludeComment,
                CommentPrompt = SelectedPrompt.CommentPrompt
            };

            OpenAppendPromptItem(prompt, false);
        }

        /// <summary>
        /// Generates a unique name with "Copy of" prefix. Checks existing prompts to avoid duplicates.
        /// </summary>
        private string GetUniquePromptName(string baseName)
        {
            string candidate = $"Copy of {baseName}";
            if (!_promptItems.Any(a => a.Name == candidate))
            {
                return candidate;
            }

            int counter = 2;
            while (_promptItems.Any(a => a.Name == $"{candidate} ({counter})"))
            {
                counter++;
            }
            return $"{candidate} ({counter})";
        }
        /// <summary>
        /// A connection can be edited or removed only when it is selected and not empty.
        /// </summary>
        private bool CanEditModel(object a) => SelectedConnection != null && !SelectedConnection.IsEmpty();

        private bool CanEditPrompt(object a) => SelectedPrompt != null && !SelectedPrompt.IsEmpty();

        private void RemovePromptItem(object parameter)
        {
            // Removal needs the combo box as the command parameter. With any other parameter
            // nothing is removed.
            if (parameter is not ComboBox grid)
            {
                return;
            }

            int selectedIndex = grid.SelectedIndex;
            // The id is recorded before removal so the removed-prompts list sent to the manager on
            // save includes it.
            _removedPrompts.Add(SelectedPrompt.Id);
            _promptItems.Remove(SelectedPrompt);

            // The remaining prompts are renumbered so Order stays contiguous after the gap.
            UpdatePromptOrder(_promptItems);
            OnPropertyChanged(nameof(PromptItems));
            OnPropertyChanged(nameof(PromptsCount));

            grid.ForceCursor = true;
            System.Windows.Input.Keyboard.Focus(grid);
            grid.UpdateLayout();

            if (grid.Items.Count > 0)
            {
                // The old index is clamped to the shrunken list. For example, with 3 items,
                // removing index 2 leaves 2 items, so the index drops to 1. Index 0 is kept as it
                // is.
                if (selectedIndex > 0)
                {
                    while (selectedIndex > -1 && selectedIndex > grid.Items.Count - 1)
                    {
                        selectedIndex--;
                    }
                }
                grid.SelectedIndex = selectedIndex;

                // Set focus on the selected row
                var lastRow = grid.ItemContainerGenerator.ContainerFromIndex(selectedIndex) as DataGridRow;
                if (lastRow != null)
                {
                    lastRow.IsSelected = true;
                    lastRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        private void OpenAppendPromptItem(ModelPrompt prompt, bool isEditMode)
        {
            // The dialog gets a snapshot of the current prompts, not the live collection.
            var viewModel = new AppendPromptViewModel(prompt, _promptItems.ToList(), false, isEditMode);
            var dialog = new AppendPromptWindow(viewModel);
            var result = dialog.ShowDialog();

            if (result.HasValue && result.Value)
            {
                if (isEditMode)
                {
                    // Edit mode finds the item by the passed prompt's name. That prompt is the
                    // selected object, so its name still matches here, and its fields are
                    // overwritten in place.
                    var editItem = _promptItems.FirstOrDefault(a => a.Name == prompt.Name);
                    if (editItem != null)
                    {
                        editItem.Name = viewModel.Name;
                        editItem.Text = viewModel.Text;
                        editItem.SystemText = viewModel.SystemText;
                        editItem.Mode = viewModel.Mode;
                        editItem.IncludeComment = viewModel.IncludeComment;
                        editItem.CommentPrompt = viewModel.CommentPrompt;
                    }
                }
                else
                {
                    // Add mode stores a new object built from the dialog's values, not the
                    // template passed in.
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

                // Orders are normalised before the list is rebuilt, so the appended prompt does
                // not keep a clashing Order value.
                UpdatePromptOrder(_promptItems);

                // The new collection wraps the same prompt objects. Going through the setter
                // raises the list, count and validity notifications, but the SelectedPrompt setter
                // does not run.
                PromptItems = new ObservableCollection<ModelPrompt>(PromptItems);
                OnPropertyChanged(nameof(SelectedPrompt));
                OnPropertyChanged(nameof(PromptsCount));
            }
        }

        private bool CanMovePromptUp(object a)
        {
            if (SelectedPrompt == null || SelectedPrompt.IsEmpty())
            {
                return false;
            }

            // Move up is allowed only when the selection is in the list and is not already first.
            int currentIndex = _promptItems.IndexOf(SelectedPrompt);
            return currentIndex > 0;
        }

        private bool CanMovePromptDown(object a)
        {
            if (SelectedPrompt == null || SelectedPrompt.IsEmpty())
            {
                return false;
            }

            int currentIndex = _promptItems.IndexOf(SelectedPrompt);
            // Move down is allowed only when the selection is in the list and is not already last.
            return currentIndex >= 0 && currentIndex < _promptItems.Count - 1;
        }

        private void MovePromptItemUp(object a)
        {
            MoveSelectedPrompt(-1);
        }

        private void MovePromptItemDown(object a)
        {
            MoveSelectedPrompt(1);
        }

        /// <summary>
        /// Moves the selection by offset (-1 for up, +1 for down). Worked example: with 4 prompts
        /// and the selection at index 3, moving up puts it at index 2, then Order is rewritten to
        /// 0..3 in list order.
        /// </summary>
        private void MoveSelectedPrompt(int offset)
        {
            if (SelectedPrompt == null || SelectedPrompt.IsEmpty())
            {
                return;
            }

            int currentIndex = _promptItems.IndexOf(SelectedPrompt);
            if (currentIndex < 0)
            {
                return;
            }

            int newIndex = currentIndex + offset;
            if (newIndex < 0 || newIndex > _promptItems.Count - 1)
            {
                return;
            }

            // The reference is kept so it can be assigned again after the move. Reassigning reruns
            // the setter, which recomputes move up and move down for the new position.
            var selectedPrompt = SelectedPrompt;

            _promptItems.Move(currentIndex, newIndex);

            for (int i = 0; i < _promptItems.Count; i++)
            {
                _promptItems[i].Order = i;
            }

            OnPropertyChanged(nameof(PromptItems));
            SelectedPrompt = selectedPrompt;
        }

        /// <summary>
        /// Two passes. First, any prompt whose Order repeats an earlier one gets the lowest Order
        /// not yet taken. Second, all prompts are renumbered 0, 1, 2 by Order. Example: orders
        /// [3,3,7] become [3,0,7] after the first pass, because 0 is unused, and then [1,0,2].
        /// </summary>
        private static void UpdatePromptOrder(IReadOnlyCollection<ModelPrompt> prompts)
        {
            var orders = new List<int>();

            // OrderBy buffers its sort when enumeration starts, so changing Order inside the loop
            // does not reorder the items still to be visited.
            foreach (var prompt in prompts.OrderBy(a => a.Order))
            {
                if (!orders.Contains(prompt.Order))
                {
                    orders.Add(prompt.Order);
                }
                else
                {
                    int newOrder = 0;
                    while (orders.Contains(newOrder))
                    {
                        newOrder++;
                    }
                    prompt.Order = newOrder;
                    orders.Add(newOrder);
                }
            }

            int counter = 0;
            foreach (var prompt in prompts.OrderBy(a => a.Order))
            {
                prompt.Order = counter;
                counter++;
            }
        }
        //models
        private void AddModelItem(object parameter)
        {
            // As with prompts, the dialog's values go into a new connection with its own id when
            // the user confirms.
            var model = new ModelConnection
            {
                Id = Guid.NewGuid().ToString(),
            };

            OpenAppendModelItem(model, false);
        }

        private void EditModelItem(object parameter)
        {
            if (SelectedConnection != null)
            {
                OpenAppendModelItem(SelectedConnection, true);
            }
        }

        private void RemoveModelItem(object parameter)
        {
            // The removed connection's id is recorded, and selection moves to the first remaining
            // connection, or to null when none are left.
            if (SelectedConnection != null)
            {
                _removedConnections.Add(SelectedConnection.Id);
                Connections.Remove(SelectedConnection);
                SelectedConnection = Connections.FirstOrDefault();
            }

            OnPropertyChanged(nameof(PromptItems));
            OnPropertyChanged(nameof(ConnectionsCount));
        }


        private void OpenAppendModelItem(ModelConnection model, bool isEditMode)
        {
            var dialog = new AppendModelWindow();
            // The dialog receives the live connection collection and the configuration manager.
            // The two null arguments are passed as they stand.
            var viewModel = new AppendModelViewModel(
                dialog,
                model,
                _connections,
                isEditMode,
                null,
                _configurationManager,
                null);

            dialog.DataContext = viewModel;

            var result = dialog.ShowDialog();

            if (result.HasValue && result.Value)
            {
                if (isEditMode)
                {
                    // Edit mode finds the connection by the passed model's name and overwrites its
                    // fields in place, including parameter values and extra parameters built by
                    // the dialog.
                    var modelItem = _connections.FirstOrDefault(a => a.Name == model.Name);
                    if (modelItem != null)
                    {
                        modelItem.Name = viewModel.Name;
                        modelItem.Endpoint = viewModel.Endpoint;
                        modelItem.Model = viewModel.Model;
                        modelItem.ModelsPath = viewModel.ModelsPath;
                        modelItem.ApiKey = viewModel.ApiKey;
                        modelItem.AuthScheme = viewModel.AuthScheme;
                        modelItem.Provider = viewModel.Provider;
                        modelItem.IsReasoningModel = viewModel.IsReasoningModel;
                        modelItem.ParameterValues = viewModel.CollectParameterValues();
                        modelItem.ExtraParameters = viewModel.BuildExtraParametersForConnection();
                    }
                }
                else
                {
                    var modelAdd = new ModelConnection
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
                    };
                    _connections.Add(modelAdd);
                }

                // The collection is rebuilt around the same connection objects so the Connections
                // setter raises its notifications.
                Connections = new ObservableCollection<ModelConnection>(_connections);

                // Selection is cleared and then set to the connection matching the dialog's name.
                // If no name matches, nothing ends up selected.
                SelectedConnection = null;
                SelectedConnection = _connections.FirstOrDefault(a => a.Name == viewModel.Name);

                OnPropertyChanged(nameof(Connections));
                OnPropertyChanged(nameof(SelectedConnection));
                OnPropertyChanged(nameof(ConnectionsCount));
            }
        }

        private void Help(object parameter)
        {
            // Opens the settings documentation page by handing its address to Process.Start.
            System.Diagnostics.Process.Start(
                "https://docs.example/MideLix2026/DorneRix_Settings");
        }

        private async void ClearCacheItems(object parameter)
        {
            // Only sets the flag and tells the user. The flag is exposed through ClearCache.
            ClearCache = true;
            MessageBox.Show(PluginResources.MessageBox_InProcess_chage_will_be_reset, PluginResources.Plugin_Name, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private async Task SaveChanges(object parameter)
        {
            // Checks run in this order: a connection must be selected, then a prompt, then the
            // prompt must have text. Each failure shows a message and leaves the window open.
            if (SelectedConnection == null)
            {
                MessageBox.Show(PluginResources.Error_Message_Selected_Connection_Null, PluginResources.DorneRixProvider_Name, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (SelectedPrompt == null)
            {
                MessageBox.Show(PluginResources.Error_Message_Selected_Prompt_Null, PluginResources.DorneRixProvider_Name, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (string.IsNullOrEmpty(SelectedPrompt?.Text))
            {
                MessageBox.Show(PluginResources.Error_Message_Prompt_Text_Null, PluginResources.DorneRixProvider_Name, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The network test runs only after these cheap checks pass. A failed test leaves the
            // options unchanged.
            var validConnection = await IsValidConfiguration();
            if (!validConnection)
            {
                return;
            }

            if (_providerOptions == null)
            {
                _providerOptions = new ProviderOptions();
            }

            _providerOptions.TranslationMatchValue = TranslationMatchValue;
            _providerOptions.IncludeTags = IncludeTags;
            _providerOptions.UseCachedResults = UseCachedResults;
            _providerOptions.UseTerminologyProvider = UseTerminologyProvider;
            // References to the selected objects are stored, not copies.
            _providerOptions.Prompt = SelectedPrompt;
            _providerOptions.Connection = SelectedConnection;

            _providerOptions.IgnoreTranslated = IgnoreTranslated;
            _providerOptions.IncludeTranslation = IncludeTranslation;
            _providerOptions.IncludeContextSegments = IncludeContextSegments;

            _project = GetProjectsController()?.CurrentProject;

            // Asks for the default termbase of the current project, or of a null project when
            // there is no controller. A null URI leaves TermbaseUri null.
            TermbaseUri = _terminologyProvider.GetDefaultTermbaseUri(_project,
                out int searchDepth,
                out int minimumMatchValue)?.AbsoluteUri;

            TermbaseSearchDepth = searchDepth;
            // This replaces the value the user saw with the termbase's own minimum match value.
            TermbaseMinimumMatchValue = minimumMatchValue;

            _providerOptions.TermbaseUri = TermbaseUri;
            _providerOptions.TermbaseSearchDepth = TermbaseSearchDepth;
            _providerOptions.TermbaseMinimumMatchValue = TermbaseMinimumMatchValue;
            _providerOptions.TermbaseMaxResultCount = TermbaseMaxResultCount;

            // The lists are written back in their current display order, including any unsaved
            // edits made in this dialog.
            _configuration.Connections = Connections.ToList();
            _settingsProvider.Prompts = PromptItems.ToList();

            _configurationManager.RemovedPrompts = _removedPrompts;
            _configurationManager.RemovedConnections = _removedConnections;

            // Save comes after every list and options field is assigned, so all changes are
            // persisted together.
            _configurationManager.Save();

            // When the window is not active, the method returns after saving without setting
            // DialogResult or closing.
            if (!_window.IsActive)
            {
                return;
            }

            _window.DialogResult = true;
            _window?.Close();
        }

        private ProjectsController GetProjectsController()
        {
            // Any exception while resolving the controller is swallowed and null is returned, so
            // saving continues without a project.
            try
            {
                return GarletorMideLix.Application?.GetController<ProjectsController>();
            }
            catch
            {
            }

            return null;
        }

        private async Task<bool> IsValidConfiguration()
        {
            var aiProvider = SelectedConnection?.Provider;
            // The provider name is resolved to a built-in descriptor. A connection without a
            // provider name gets no descriptor and is always tested.
            var descriptor = !string.IsNullOrEmpty(aiProvider)
                ? BuiltInDescriptors.Resolve(aiProvider)
                : null;
            // Providers that use a CLI transport skip the connection test and count as valid.
            bool skipTest = descriptor != null && descriptor.Transport == Transport.Cli;
            if (skipTest)
            {
                return true;
            }

            try
            {
                // A wait cursor is shown during the test. The finally block clears it again even
                // when the test throws.
                Mouse.OverrideCursor = Cursors.Wait;
                var response = await ConfigurationTester.TestAsync(SelectedConnection, Services.DrarovexCloudIdentity.ApplyTo);
                Mouse.OverrideCursor = null;

                if (!response.Successful)
                {
                    // This code runs only when the test failed, so the failed-connection text and
                    // the warning icon are used, followed by the returned error code and message.
                    var failureMessage = string.Concat(
                        response.Successful
                            ? PluginResources.Message_Connection_Successful
                            : PluginResources.Message_Connection_Failed,
                        $"\n\nCode: {response.ErrorCode}\nMessage: {response.ErrorMessage}");

                    MessageBox.Show(
                        failureMessage,
                        PluginResources.WindowTitle_Test_Model_Connection,
                        MessageBoxButton.OK,
                        response.Successful ? MessageBoxImage.Information : MessageBoxImage.Warning);
                }

                return response.Successful;
            }
            catch (Exception ex)
            {
                // Exceptions from the test are shown as errors and count as an invalid
                // configuration.
                MessageBox.Show(
                    ex.Message,
                    PluginResources.WindowTitle_Test_Model_Connection,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);

                return false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Two sets of checks. The first prompt in the list must exist and must not have an
        /// empty-string name, text or system text. Then the selected prompt needs a non-empty name,
        /// text and system text, and the selected connection a non-empty API key. For example, a
        /// connection without an API key makes this false. SaveChanges does not read this property.
        /// </summary>
        public bool IsValid
        {
            get
            {
                var prompt = PromptItems.FirstOrDefault();
                // These comparisons catch only empty strings. A null field on the first prompt
                // passes this check.
                if (prompt == null || prompt.Text == string.Empty || prompt.SystemText == string.Empty || prompt.Name == string.Empty)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(SelectedPrompt?.Text)
                    || string.IsNullOrEmpty(SelectedPrompt?.Name)
                    || string.IsNullOrEmpty(SelectedPrompt?.SystemText)
                    || string.IsNullOrEmpty(SelectedConnection?.ApiKey
                    ))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Removes an empty placeholder connection from the top of the list.
        /// </summary>
        private void UpdateConnectionsList()
        {
            // Only the first item is examined, so at most one empty connection is removed per
            // call.
            var firstItem = Connections.FirstOrDefault();
            if (firstItem != null && firstItem.IsEmpty())
            {
                Connections.RemoveAt(0);
            }
        }

        /// <summary>
        /// Removes an empty placeholder prompt from the top of the list.
        /// </summary>
        private void UpdatePromptList()
        {
            // Only the first item is examined, so at most one empty prompt is removed per call.
            var firstItem = PromptItems.FirstOrDefault();
            if (firstItem != null && firstItem.IsEmpty())
            {
                PromptItems.RemoveAt(0);
            }
        }


        /// <summary>
        /// The body is empty, so disposing has no effect.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
