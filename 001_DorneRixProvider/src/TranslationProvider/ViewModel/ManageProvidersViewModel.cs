/*
 * Lists the provider JSON files of the configuration manager's providers folder and edits the
 * selected file's text. Selecting an id reads that file from disk into Json. Every command except
 * Add and Close hands its work to the configuration manager, then rebuilds the list through
 * RefreshProviderIds and writes the outcome to Message. RefreshProviderIds re-selects an id
 * through the SelectedProviderId setter, so the editor is reloaded from disk after each action, or
 * cleared when the id is no longer listed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DorneRix.Provider.Commands;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Model;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
	/// <summary>
	/// View model of Manage Providers: the provider JSON files of the providers folder, edited as text and saved,
	/// deleted, reset to their packaged version (built-ins) or reloaded through the configuration manager.
	/// </summary>
	public class ManageProvidersViewModel : BaseModel
	{
		private const string NewProviderTemplate = "{\n  \"id\": \"\",\n  \"displayName\": \"\",\n  \"version\": 1,\n  \"transport\": \"Direct\",\n  \"defaultBaseUrl\": \"\",\n  \"authScheme\": \"BearerApiKey\"\n}";

		private readonly IDialogWindow _window;
		private readonly IConfigurationManager _configurationManager;
		private string _selectedProviderId;
		private string _providerId;
		private string _json;
		private string _message;

		private ICommand _addCommand;
		private ICommand _saveCommand;
		private ICommand _deleteCommand;
		private ICommand _resetCommand;
		private ICommand _reloadCommand;
		private ICommand _closeCommand;

		public ManageProvidersViewModel(IDialogWindow window, IConfigurationManager configurationManager)
		{
			_window = window;
			_configurationManager = configurationManager;
			// Fills the list with nothing selected, which leaves ProviderId and Json empty.
			RefreshProviderIds(null);
		}

		public string WindowTitle => PluginResources.WindowTitle_Manage_Providers;

		/// <summary>The ids of the provider files (file names without .json).</summary>
		public ObservableCollection<string> ProviderIds { get; } = new ObservableCollection<string>();

		/// <summary>Selecting a provider shows its JSON for editing.</summary>
		public string SelectedProviderId
		{
			get => _selectedProviderId;
			set
			{
				_selectedProviderId = value;
				ProviderId = value;
				// Each selection reads the file again, so unsaved edits to the previous text are
				// replaced.
				Json = value == null ? string.Empty : File.ReadAllText(ProviderPath(value));
				OnPropertyChanged(nameof(SelectedProviderId));
				// IsBuiltIn depends on the selection, so bindings to it are told to re-read it
				// here.
				OnPropertyChanged(nameof(IsBuiltIn));
			}
		}

		/// <summary>The id the JSON is saved under.</summary>
		public string ProviderId
		{
			get => _providerId;
			set { _providerId = value; OnPropertyChanged(nameof(ProviderId)); }
		}

		public string Json
		{
			get => _json;
			set { _json = value; OnPropertyChanged(nameof(Json)); }
		}

		/// <summary>The outcome of the last action (warnings of the reload included).</summary>
		public string Message
		{
			get => _message;
			private set { _message = value; OnPropertyChanged(nameof(Message)); }
		}

		/// <summary>Only a provider that ships with the plug-in can be reset.</summary>
		public bool IsBuiltIn => _selectedProviderId != null && _configurationManager.BuiltInProviderIds.Contains(_selectedProviderId);

		/// <summary>
		/// Each command is created on first access and then reused, so RefreshProviderIds can raise
		/// CanExecuteChanged on the same instance the view holds.
		/// </summary>
		public ICommand AddCommand => _addCommand ??= new CommandHandler(_ => Add());

		public ICommand SaveCommand => _saveCommand ??= new CommandHandler(_ => Save());

		/// <summary>
		/// Delete is enabled only while a file is selected, and Reset only for a built-in id.
		/// </summary>
		public ICommand DeleteCommand => _deleteCommand ??= new CommandHandler(_ => Delete(), _ => SelectedProviderId != null);

		public ICommand ResetCommand => _resetCommand ??= new CommandHandler(_ => Reset(), _ => IsBuiltIn);

		public ICommand ReloadCommand => _reloadCommand ??= new CommandHandler(_ => Reload());

		public ICommand CloseCommand => _closeCommand ??= new CommandHandler(_ => _window.DialogResult = true);

		private void Add()
		{
			// The selection must be cleared before the template is set, because clearing it
			// empties Json and would wipe the template.
			SelectedProviderId = null;
			Json = NewProviderTemplate;
			Message = string.Empty;
		}

		private void Save()
		{
			// The id is trimmed before saving and before re-selecting, so " alpha " is saved and
			// selected as "alpha"; any warnings are shown one per line instead of "Saved.".
			var warnings = _configurationManager.SaveProvider(ProviderId?.Trim(), Json);
			RefreshProviderIds(ProviderId?.Trim());
			Message = warnings.Count == 0 ? "Saved." : string.Join("\n", warnings);
		}

		private void Delete()
		{
			// The id is captured first because RefreshProviderIds(null) clears SelectedProviderId
			// before the message is built.
			var id = SelectedProviderId;
			var deleted = _configurationManager.DeleteProvider(id);
			RefreshProviderIds(null);
			Message = deleted ? $"Deleted {id}." : $"Could not delete {id}.";
		}

		private void Reset()
		{
			var id = SelectedProviderId;
			var reset = _configurationManager.ResetProviderToDefault(id);
			// Re-selecting the id reloads Json with the reset file's text.
			RefreshProviderIds(id);
			Message = reset ? $"Reset {id} to its packaged version." : $"Could not reset {id}.";
		}

		private void Reload()
		{
			var warnings = _configurationManager.ReloadProviders();
			// The current selection is kept when its file is still listed after the reload.
			RefreshProviderIds(SelectedProviderId);
			Message = warnings.Count == 0 ? "Reloaded." : string.Join("\n", warnings);
		}

		private void RefreshProviderIds(string select)
		{
			ProviderIds.Clear();
			var folder = _configurationManager.ProvidersFolderPath;
			// Files whose name starts with a dot are skipped, so ".draft.json" is not listed while
			// "alpha.json" becomes "alpha".
			var ids = Directory.Exists(folder)
				? Directory.GetFiles(folder, "*.json").Select(Path.GetFileName).Where(n => !n.StartsWith(".")).Select(Path.GetFileNameWithoutExtension)
				: Enumerable.Empty<string>();
			// Ids are sorted ordinally, ignoring case.
			foreach (var id in ids.OrderBy(i => i, System.StringComparer.OrdinalIgnoreCase))
			{
				ProviderIds.Add(id);
			}

			// A null or unlisted id gives no selection, which also empties ProviderId and Json.
			SelectedProviderId = ProviderIds.Contains(select) ? select : null;
			(_deleteCommand as CommandHandler)?.RaiseCanExecuteChanged();
			(_resetCommand as CommandHandler)?.RaiseCanExecuteChanged();
		}

		private string ProviderPath(string id) => Path.Combine(_configurationManager.ProvidersFolderPath, id + ".json");
	}
}
