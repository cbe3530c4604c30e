/*
 * Backs the connection editor dialog. The constructor copies the edited connection into fields,
 * then setting SelectedProvider cascades into the auth schemes, credential rows, static model list
 * and parameter rows. Every edit that can change validity goes through OnValidationChanged, which
 * refreshes ValidationMessage, IsValid and the save command's enabled state. The model, engine and
 * test commands each build a fresh ModelConnection from the current entries, so they work with
 * unsaved values and leave the edited connection untouched. Save only validates and sets the
 * dialog result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.API.Implementations.DrarovexCloud;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Commands;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Model;
using DorneRix.Provider.Services;
using Newtonsoft.Json;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
	/// <summary>
	/// View model of the connection editor: provider, endpoint, model (listed by the model catalog), credentials,
	/// request parameters and, for Drarovex Cloud, the engine of each language pair. The caller copies the entered
	/// values into its connection when the dialog returns true.
	/// </summary>
	public class AppendModelViewModel : BaseModel
	{
		/// <summary>
		/// Key under which the Drarovex Cloud engine choices are kept in ExtraParameters, as a
		/// serialized list of mappings.
		/// </summary>
		private const string EngineMapKey = "drarovex.engineMap";

		private readonly IDialogWindow _window;
		/// <summary>
		/// The connection being edited, or an empty one when none is given; this class only reads
		/// it.
		/// </summary>
		private readonly ModelConnection _model;
		/// <summary>
		/// The existing connections, used only to keep connection names unique.
		/// </summary>
		private readonly IReadOnlyCollection<ModelConnection> _connections;
		private readonly IModelCatalogService _modelCatalogService;
		private readonly IDrarovexEngineCatalogService _engineCatalogService;

		private ProviderDescriptor _selectedProvider;
		private AuthSchemeDescriptor _selectedAuthScheme;
		private string _name;
		private string _endpoint;
		private string _modelName;
		private string _modelsPath;
		private string _apiKey;
		private bool? _isReasoningModel;
		private string _modelsMessage;
		private string _enginesMessage;
		private string _connectionTestMessage;
		/// <summary>
		/// Lists are replaced rather than mutated, and their setters raise PropertyChanged so that
		/// bindings pick up the new collection.
		/// </summary>
		private ObservableCollection<string> _models = new ObservableCollection<string>();
		private ObservableCollection<CredentialFieldRowViewModel> _credentialFields = new ObservableCollection<CredentialFieldRowViewModel>();
		private ObservableCollection<ParameterValueViewModel> _parameters = new ObservableCollection<ParameterValueViewModel>();

		/// <summary>
		/// Each command is created on first access.
		/// </summary>
		private ICommand _saveCommand;
		private ICommand _loadModelsCommand;
		private ICommand _loadEnginesCommand;
		private ICommand _testConnectionCommand;

		public AppendModelViewModel(
			IDialogWindow window,
			ModelConnection model,
			ObservableCollection<ModelConnection> connections,
			bool isEditMode,
			IModelCatalogService modelCatalogService = null,
			IConfigurationManager configurationManager = null,
			IDrarovexEngineCatalogService engineCatalogService = null)
		{
			_window = window;
			_model = model ?? new ModelConnection();
			_connections = connections ?? new ObservableCollection<ModelConnection>();
			// Without injected services, the static model catalog and the default engine catalog
			// service are used.
			_modelCatalogService = modelCatalogService ?? new StaticModelCatalogService();
			_engineCatalogService = engineCatalogService ?? new DrarovexEngineCatalogService();
			IsEditMode = isEditMode;
			WindowTitle = isEditMode ? PluginResources.WindowTitle_Edit_ModelConfig : PluginResources.WindowTitle_Add_ModelConfig;

			// The providers folder may have changed since the configuration was loaded.
			configurationManager?.ReloadProviders();
			Providers = BuiltInDescriptors.All;

			// These fields are set directly, bypassing the setters, so no change events or
			// parameter rebuilds fire before a provider is chosen.
			_name = _model.Name;
			_endpoint = _model.Endpoint;
			_modelName = _model.Model;
			_modelsPath = _model.ModelsPath;
			_apiKey = _model.ApiKey;
			_isReasoningModel = _model.IsReasoningModel;
			// This is set last, through the property, so the auth schemes, credential rows and
			// parameters are built from the values copied above. When Resolve finds nothing, the
			// first listed provider is used.
			SelectedProvider = BuiltInDescriptors.Resolve(_model.Provider) ?? Providers.FirstOrDefault();
		}

		public string WindowTitle { get; }

		public bool IsEditMode { get; }

		public IReadOnlyList<ProviderDescriptor> Providers { get; }

		/// <summary>Choosing a provider offers its auth schemes, its parameters and its known models.</summary>
		public ProviderDescriptor SelectedProvider
		{
			get => _selectedProvider;
			set
			{
				_selectedProvider = value;
				// SupportedAuth takes priority. Without it only DefaultAuth is offered, and with
				// neither, or with no provider, the list is empty rather than null.
				AuthSchemes = value?.SupportedAuth ?? (value?.DefaultAuth != null ? new[] { value.DefaultAuth } : Array.Empty<AuthSchemeDescriptor>());
				// This keeps the connection's saved scheme if the provider offers it, else the
				// default, else the first offered. Setting it rebuilds the credential rows.
				SelectedAuthScheme = AuthSchemes.FirstOrDefault(a => a.Kind == _model.AuthScheme) ?? value?.DefaultAuth ?? AuthSchemes.FirstOrDefault();
				// Any list loaded from the catalog is reset to the provider's known models.
				Models = new ObservableCollection<string>(_modelCatalogService.GetStaticModels(value?.Id));
				// Engine rows are cleared on every provider change; only LoadEnginesAsync fills
				// them again.
				EngineMappings.Clear();
				// The parameters depend on the provider, so they are rebuilt, keeping values
				// already entered under the same names.
				UpdateParameters();
				OnPropertyChanged(nameof(SelectedProvider));
				OnPropertyChanged(nameof(Provider));
				OnPropertyChanged(nameof(AuthSchemes));
				OnPropertyChanged(nameof(EndpointHint));
				OnPropertyChanged(nameof(IsDrarovexCloud));
				OnValidationChanged();
			}
		}

		/// <summary>The selected provider's id, stored in the connection.</summary>
		public string Provider => SelectedProvider?.Id;

		/// <summary>The provider's default base URL, used when no endpoint is entered.</summary>
		public string EndpointHint => SelectedProvider?.DefaultBaseUrl;

		/// <summary>
		/// This drives the engine section and relaxes validation: a Drarovex Cloud connection needs
		/// no model or API key.
		/// </summary>
		public bool IsDrarovexCloud => SelectedProvider?.Transport == Transport.DrarovexCloud;

		public IReadOnlyList<AuthSchemeDescriptor> AuthSchemes { get; private set; }

		/// <summary>Choosing a scheme asks for its credential fields, filled from the connection's values.</summary>
		public AuthSchemeDescriptor SelectedAuthScheme
		{
			get => _selectedAuthScheme;
			set
			{
				_selectedAuthScheme = value;
				// Each row starts from the connection's ExtraParameters value under the field's
				// name, or null when that value is absent; null fields are skipped.
				var fields = value?.CredentialFields ?? Array.Empty<AuthCredentialField>();
				CredentialFields = new ObservableCollection<CredentialFieldRowViewModel>(fields.Where(f => f != null).Select(f =>
				{
					object initial = null;
					_model.ExtraParameters?.TryGetValue(f.Name ?? string.Empty, out initial);
					var row = new CredentialFieldRowViewModel(f, initial);
					// Edits in a row run validation again, since required credential fields decide
					// whether saving is allowed.
					row.PropertyChanged += (s, e) => OnValidationChanged();
					return row;
				}));
				OnPropertyChanged(nameof(SelectedAuthScheme));
				OnPropertyChanged(nameof(AuthScheme));
				OnPropertyChanged(nameof(CredentialFields));
				OnValidationChanged();
			}
		}

		public AuthScheme? AuthScheme => SelectedAuthScheme?.Kind;

		public ObservableCollection<CredentialFieldRowViewModel> CredentialFields
		{
			get => _credentialFields;
			// The setter raises no event; SelectedAuthScheme announces CredentialFields itself
			// after assigning.
			private set => _credentialFields = value;
		}

		public string Name
		{
			get => _name;
			// Name, Model and ApiKey take part in validation, so their setters also refresh
			// IsValid; Endpoint and ModelsPath do not.
			set { _name = value; OnPropertyChanged(nameof(Name)); OnValidationChanged(); }
		}

		public string Endpoint
		{
			get => _endpoint;
			set { _endpoint = value; OnPropertyChanged(nameof(Endpoint)); }
		}

		public string Model
		{
			get => _modelName;
			// Parameter rows are not rebuilt here; they are resolved against Model only when the
			// provider or IsReasoningModel changes.
			set { _modelName = value; OnPropertyChanged(nameof(Model)); OnValidationChanged(); }
		}

		public string ModelsPath
		{
			get => _modelsPath;
			set { _modelsPath = value; OnPropertyChanged(nameof(ModelsPath)); }
		}

		public string ApiKey
		{
			get => _apiKey;
			set { _apiKey = value; OnPropertyChanged(nameof(ApiKey)); OnValidationChanged(); }
		}

		/// <summary>Null: told from the model id. A reasoning model takes the provider's reasoning parameters.</summary>
		public bool? IsReasoningModel
		{
			get => _isReasoningModel;
			// The supported parameter set depends on this flag, so the rows are rebuilt.
			set { _isReasoningModel = value; OnPropertyChanged(nameof(IsReasoningModel)); UpdateParameters(); }
		}

		public ObservableCollection<ParameterValueViewModel> Parameters
		{
			get => _parameters;
			private set { _parameters = value; OnPropertyChanged(nameof(Parameters)); }
		}

		public ObservableCollection<string> Models
		{
			get => _models;
			private set { _models = value; OnPropertyChanged(nameof(Models)); }
		}

		public string ModelsMessage
		{
			get => _modelsMessage;
			private set { _modelsMessage = value; OnPropertyChanged(nameof(ModelsMessage)); }
		}

		/// <summary>Drarovex Cloud: the engine chosen for each language pair the engine list offers.</summary>
		public ObservableCollection<LanguagePairEngineMappingViewModel> EngineMappings { get; } = new ObservableCollection<LanguagePairEngineMappingViewModel>();

		public string EnginesMessage
		{
			get => _enginesMessage;
			private set { _enginesMessage = value; OnPropertyChanged(nameof(EnginesMessage)); }
		}

		public string ConnectionTestMessage
		{
			get => _connectionTestMessage;
			private set { _connectionTestMessage = value; OnPropertyChanged(nameof(ConnectionTestMessage)); }
		}

		/// <summary>
		/// Save is enabled only while IsValid holds; OnValidationChanged raises CanExecuteChanged
		/// on this handler.
		/// </summary>
		public ICommand SaveCommand => _saveCommand ??= new CommandHandler(_ => Save(), _ => IsValid);

		/// <summary>
		/// The async handlers ignore a second click while a load or test is still running.
		/// </summary>
		public ICommand LoadModelsCommand => _loadModelsCommand ??= new AsyncCommandHandler(_ => LoadModelsAsync());

		public ICommand LoadEnginesCommand => _loadEnginesCommand ??= new AsyncCommandHandler(_ => LoadEnginesAsync());

		public ICommand TestConnectionCommand => _testConnectionCommand ??= new AsyncCommandHandler(_ => TestConnectionAsync());

		/// <summary>Empty when the entries can be saved, else what is missing or wrong first.</summary>
		public string ValidationMessage
		{
			get
			{
				// The checks run in order and the first failure is returned; for example, an empty
				// name is reported before a missing provider.
				if (string.IsNullOrWhiteSpace(Name))
				{
					return "Enter a connection name.";
				}

				// The callers find the edited connection again by its name, so names must stay unique.
				var others = _connections.Where(c => c != null && !(IsEditMode && (ReferenceEquals(c, _model) || c.Name == _model.Name)));
				// In edit mode, the edited connection and any connection still carrying its
				// original name are excluded. For example, editing "A" and keeping the name "A"
				// passes, but renaming it to an existing "B" fails.
				if (others.Any(c => c.Name == Name))
				{
					return "A connection with this name already exists.";
				}

				if (SelectedProvider == null)
				{
					return "Select a provider.";
				}

				// Drarovex Cloud translates with the session's token and the engines chosen per language pair.
				if (!IsDrarovexCloud)
				{
					if (string.IsNullOrWhiteSpace(Model))
					{
						return "Enter a model.";
					}

					// Azure Active Directory needs no key; any other scheme, or no scheme at all,
					// requires one.
					if (AuthScheme != API.Abstractions.AuthScheme.AzureActiveDirectory && string.IsNullOrWhiteSpace(ApiKey))
					{
						return "Enter the API key.";
					}
				}

				// Required credential fields are checked for every provider, Drarovex Cloud
				// included.
				var missing = CredentialFields.FirstOrDefault(f => f.IsMissingRequiredValue);
				if (missing != null)
				{
					return $"Enter {missing.DisplayName}.";
				}

				// Blank parameter values are allowed; any other value must parse in the
				// parameter's declared type.
				var invalid = Parameters.FirstOrDefault(p => !string.IsNullOrWhiteSpace(p.Value) && !p.TryGetTypedValue(out _));
				if (invalid != null)
				{
					return $"Enter a {invalid.Capability.Type} value for {invalid.Name}.";
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// This is derived from ValidationMessage on every read, so it holds no state of its own to
		/// keep in sync.
		/// </summary>
		public bool IsValid => string.IsNullOrEmpty(ValidationMessage);

		/// <summary>The parameters given a value, in their types.</summary>
		public Dictionary<string, object> CollectParameterValues()
		{
			// Ordinal keys mean parameter names are matched exactly, case included.
			var values = new Dictionary<string, object>(StringComparer.Ordinal);
			foreach (var parameter in Parameters)
			{
				// Rows that are blank or fail to parse are left out, so the connection keeps no
				// entry for them.
				if (!string.IsNullOrWhiteSpace(parameter.Value) && parameter.TryGetTypedValue(out var value))
				{
					values[parameter.Name] = value;
				}
			}
			return values;
		}

		/// <summary>
		/// The connection's extra parameters with the credential fields as entered (those of other schemes and of the
		/// connection's earlier provider dropped) and, once engines were listed, the engine chosen for each language pair.
		/// </summary>
		public Dictionary<string, object> BuildExtraParametersForConnection()
		{
			// This works on a copy, so the edited connection's dictionary stays unchanged; keys
			// that are not credentials, such as the engine map, carry over.
			var extra = _model.ExtraParameters == null
				? new Dictionary<string, object>(StringComparer.Ordinal)
				: new Dictionary<string, object>(_model.ExtraParameters, StringComparer.Ordinal);

			// The credential fields of every scheme of the chosen provider and of the connection's earlier provider.
			var declared = new[] { SelectedProvider, BuiltInDescriptors.Resolve(_model.Provider) }
				.SelectMany(d => d?.SupportedAuth ?? Array.Empty<AuthSchemeDescriptor>())
				.SelectMany(a => a?.CredentialFields ?? Array.Empty<AuthCredentialField>());
			// Removing every declared field first drops stale credentials, such as a field of a
			// scheme no longer chosen, before the current rows are written back.
			foreach (var field in declared)
			{
				if (field?.Name != null) extra.Remove(field.Name);
			}

			// Only rows holding a value are written, so a cleared field leaves no key behind.
			foreach (var field in CredentialFields.Where(f => f.HasValue))
			{
				extra[field.Name] = field.Value;
			}

			// When no engines were listed, the map copied above is kept unchanged. Once engines
			// are listed, the map is replaced entirely, and pairs with no engine chosen are left
			// out.
			if (IsDrarovexCloud && EngineMappings.Count > 0)
			{
				var mappings = EngineMappings.Where(m => m.SelectedEngine != null).Select(m => new DrarovexEngineMapping
				{
					SourceLanguage = m.Source,
					TargetLanguage = m.Target,
					EngineId = m.SelectedEngine.EngineId,
					Name = m.SelectedEngine.Name,
					TranslationProfileId = m.SelectedEngine.TranslationProfileId,
					HasTM = m.SelectedEngine.HasTM,
					HasTB = m.SelectedEngine.HasTB
				}).ToList();
				// The map is stored as a string, the same form LoadEnginesAsync passes to
				// ParseEngineMap.
				extra[EngineMapKey] = JsonConvert.SerializeObject(mappings);
			}

			return extra;
		}

		private void Save()
		{
			// This is checked again because Execute can be invoked without a prior CanExecute
			// check.
			if (!IsValid)
			{
				return;
			}

			// Setting DialogResult closes a window shown with ShowDialog.
			_window.DialogResult = true;
		}

		/// <summary>The connection as entered (a new object; the edited connection is left as it is).</summary>
		private ModelConnection BuildConnection()
		{
			// Keeping the edited connection's Id means the result stands for the same connection.
			return new ModelConnection
			{
				Id = _model.Id,
				Name = Name,
				Provider = Provider,
				Endpoint = Endpoint,
				Model = Model,
				ModelsPath = ModelsPath,
				ApiKey = ApiKey,
				AuthScheme = AuthScheme,
				IsReasoningModel = IsReasoningModel,
				ParameterValues = CollectParameterValues(),
				ExtraParameters = BuildExtraParametersForConnection()
			};
		}

		private async Task LoadModelsAsync()
		{
			// Models are listed with the current unsaved entries; the result replaces Models, and
			// its message reports the outcome.
			var result = await _modelCatalogService.ListModelsAsync(BuildConnection());
			Models = new ObservableCollection<string>(result.Models);
			ModelsMessage = result.Message;
		}

		/// <summary>Lists the engines with the signed-in session and offers those of each language pair.</summary>
		private async Task LoadEnginesAsync()
		{
			var connection = BuildConnection();
			// When TryApplyTo fails, no request is made and its error is shown.
			if (!DrarovexCloudIdentity.TryApplyTo(connection, out var error))
			{
				EnginesMessage = error;
				return;
			}

			var result = await _engineCatalogService.ListEnginesAsync(connection);
			EnginesMessage = result.Message;
			// Earlier choices come from the connection as saved, not from the rows on screen,
			// which are cleared next. A map that is absent or not a string passes null.
			var current = DrarovexCloudConfig.ParseEngineMap(_model.ExtraParameters != null && _model.ExtraParameters.TryGetValue(EngineMapKey, out var map) ? map as string : null);

			EngineMappings.Clear();
			// There is one row per source and target pair. For example, engines E1 and E2 for en
			// to de and E3 for en to fr give two rows, the first offering E1 and E2.
			foreach (var pair in result.Engines.GroupBy(e => (e.SourceLanguage, e.TargetLanguage)))
			{
				var mapping = new LanguagePairEngineMappingViewModel(pair.Key.SourceLanguage, pair.Key.TargetLanguage)
				{
					AvailableEngines = pair.ToList(),
					EngineUrlBuilder = e => DrarovexCloudIdentity.EngineUrl(e.EngineId)
				};
				var chosen = current.FirstOrDefault(m => m.SourceLanguage == mapping.Source && m.TargetLanguage == mapping.Target);
				// A saved choice is restored only if the same engine with the same translation
				// profile is still listed; otherwise the row starts unselected.
				mapping.SelectedEngine = pair.FirstOrDefault(e => chosen != null && e.EngineId == chosen.EngineId && e.TranslationProfileId == chosen.TranslationProfileId);
				EngineMappings.Add(mapping);
			}
		}

		/// <summary>One short live translation with the connection as entered.</summary>
		private async Task TestConnectionAsync()
		{
			// DrarovexCloudIdentity.ApplyTo is passed to the tester as a delegate. On failure the
			// message shows the error code and text.
			var response = await ConfigurationTester.TestAsync(BuildConnection(), DrarovexCloudIdentity.ApplyTo);
			ConnectionTestMessage = response.Successful
				? PluginResources.Message_Connection_Successful
				: $"{PluginResources.Message_Connection_Failed}\n\nCode: {response.ErrorCode}\nMessage: {response.ErrorMessage}";
		}

		/// <summary>The provider's parameters for the model kind, with the values entered so far, else the connection's.</summary>
		private void UpdateParameters()
		{
			// The supported set depends on the provider, the model and the reasoning flag.
			var capabilities = ModelFamilyProfiles.ResolveSupportedParameters(SelectedProvider, Model, IsReasoningModel);
			// This is a snapshot of the entered values by name, taken before the rows are
			// replaced.
			var entered = Parameters.ToDictionary(p => p.Name, p => (object)p.Value, StringComparer.Ordinal);
			// Rows are sorted ordinally by name. Each value comes from the current row of that
			// name, else the connection's saved value, else null. For example, switching providers
			// keeps a value typed for a parameter that both providers list.
			Parameters = new ObservableCollection<ParameterValueViewModel>(capabilities.OrderBy(c => c.Key, StringComparer.Ordinal).Select(c =>
			{
				if (!entered.TryGetValue(c.Key, out var value))
				{
					_model.ParameterValues?.TryGetValue(c.Key, out value);
				}
				var row = new ParameterValueViewModel(c.Key, c.Value, value);
				row.PropertyChanged += (s, e) => OnValidationChanged();
				return row;
			}));
			// Rebuilt rows may add or drop invalid values, so validity is refreshed.
			OnValidationChanged();
		}

		private void OnValidationChanged()
		{
			// This is the single place that refreshes every validation-bound output; call it after
			// any change that can alter ValidationMessage.
			OnPropertyChanged(nameof(ValidationMessage));
			OnPropertyChanged(nameof(IsValid));
			(_saveCommand as CommandHandler)?.RaiseCanExecuteChanged();
		}
	}
}
