using System.Linq;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Interfaces;
using NLog;

namespace DorneRix.Provider.Services
{
    /// <summary>
    /// Holds the connections and prompt settings loaded from two files, and manages the providers
    /// folder: seeding built-in descriptors, and saving, deleting or resetting them. Each of those
    /// changes is followed by a registry reload.
    /// </summary>
    public class DorneRixConfigurationManager : IConfigurationManager
    {
        /// <summary>
        /// Gets logger instance
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// List of characters to trim from source and target terms
        /// </summary>
        private static readonly char[] TrimChars = { '.', ',', ';', ':', '!', '?', '-', '_', '(', ')', '[', ']', '{', '}', '"', '\'', ' ' };

        private readonly API.Configuration.BuiltInProviderSeeder _seeder = new API.Configuration.BuiltInProviderSeeder();
        private readonly IPathInfo _currentPathInfo;
        private readonly IFileStorageService _fileStorage;
        private readonly IDefaultConfigurationFactory _defaultFactory;

        private AIProviderSettings _settingsProvider;
        private AIConfiguration _configuration;
        /// <summary>
        /// Case-insensitive, so "OpenAI" and "openai" count as the same built-in id. It is rebuilt
        /// only inside SeedBuiltInProviders. If the seeder throws before that point, it stays empty
        /// and no id is treated as built-in.
        /// </summary>
        private System.Collections.Generic.HashSet<string> _builtInIds = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

        private System.Collections.Generic.List<string> _removedPrompts = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> _removedConnections = new System.Collections.Generic.List<string>();

        public DorneRixConfigurationManager(IPathInfo currentPathInfo,
            IFileStorageService fileStorage,
            IDefaultConfigurationFactory defaultFactory)
        {
            _currentPathInfo = currentPathInfo;
            _fileStorage = fileStorage;
            _defaultFactory = defaultFactory;
        }

        /// <summary>
        /// Load data from storage or create new one with initial data from resources.
        /// </summary>
        public void Load()
        {
            // 1) Seed the user folder with built-in descriptors (idempotent).
            SeedBuiltInProviders();

            // 2) Register the user folder as a custom file source so built-in JSON
            //    descriptors override compiled providers and new user descriptors
            //    register without recompilation.
            LoadProviders();

            // A file that exists but loads as null gets the same defaults as a missing file.
            var connectionsFileExists = _fileStorage.Exists(_currentPathInfo.ConnectionsFilePath);
            var settingsFileExists = _fileStorage.Exists(_currentPathInfo.ProviderSettingsFilePath);

            // Load connections
            if (connectionsFileExists)
            {
                _configuration = _fileStorage.Load<AIConfiguration>(_currentPathInfo.ConnectionsFilePath)
                    ?? _defaultFactory.CreateDefaultConfiguration();
            }
            else
            {
                _configuration = _defaultFactory.CreateDefaultConfiguration();
            }

            // Load provider settings
            if (settingsFileExists)
            {
                _settingsProvider = _fileStorage.Load<AIProviderSettings>(_currentPathInfo.ProviderSettingsFilePath)
                    ?? _defaultFactory.CreateDefaultProviderSettings();
            }
            else
            {
                _settingsProvider = _defaultFactory.CreateDefaultProviderSettings();
            }

            // Load always writes both files back and raises OnSave. On first run this persists the
            // defaults, and it writes any normalised selection to disk.
            Save();
        }

        public event System.EventHandler OnSave;

        /// <summary>
        /// Re-scans the providers folder and rebuilds the registry. Returns warnings
        /// produced by the loader (missing fields, type-parse failures, file I/O).
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<string> ReloadProviders()
        {
            return LoadProviders();
        }

        /// <summary>
        /// Lays down built-in descriptor JSON files shipped via
        /// <see cref="API.Configuration.BuiltInProviderResources"/>. Existing user
        /// files are never overwritten. Idempotent and safe to call on every
        /// startup; per-file failures are logged and collected on the seed
        /// result so they cannot abort the wider providers-folder scan.
        /// </summary>
        private void SeedBuiltInProviders()
        {
            // Catches everything so a seeding failure never stops Load, and the providers folder
            // is still scanned afterwards.
            try
            {
                var result = _seeder.Seed(_currentPathInfo.ProvidersFolderPath, _currentPathInfo.CustomProvidersFolderPath);

                // Built-in ids come from the embedded manifest, not from what was seeded this run.
                // A built-in whose file was deleted still counts as built-in for Delete and Reset.
                _builtInIds = new System.Collections.Generic.HashSet<string>(
                    API.Configuration.BuiltInProviderResources.BuiltInIds(
                        API.Configuration.BuiltInProviderResources.LoadManifest()),
                    System.StringComparer.OrdinalIgnoreCase);

                if (result.SeededIds.Count > 0)
                {
                    Logger.Info("Seeded {count} built-in provider file(s): {ids}",
                        result.SeededIds.Count, string.Join(", ", result.SeededIds));
                }
                if (result.UpgradedIds.Count > 0)
                {
                    Logger.Info("Upgraded {count} built-in provider file(s) to a newer embedded version: {ids}",
                        result.UpgradedIds.Count, string.Join(", ", result.UpgradedIds));
                }
                if (result.SkippedDueToUserEditIds.Count > 0)
                {
                    Logger.Info("Skipped upgrade for user-edited built-ins: {ids}",
                        string.Join(", ", result.SkippedDueToUserEditIds));
                }
                if (result.MigratedFiles.Count > 0)
                {
                    Logger.Info("Migrated {count} file(s) from legacy CustomProviders folder.",
                        result.MigratedFiles.Count);
                }

                foreach (var warning in result.Warnings)
                {
                    Logger.Warn("Provider seeder: {warning}", warning);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex, "Failed to seed built-in providers.");
            }
        }

        /// <summary>
        /// Refreshes the provider registry. Called on startup and after every
        /// Save/Delete/Reset so additions, edits and removals become visible without
        /// restarting Studio.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<string> LoadProviders()
        {
            try
            {
                var loader = new API.Configuration.CustomProvidersLoader();
                var result = loader.LoadFromFolder(_currentPathInfo.ProvidersFolderPath);
                // Apply publishes the loaded descriptors to the shared registry. If anything
                // throws, the catch clears the registry instead of leaving its earlier contents.
                API.Configuration.ProviderExtensions.Apply(result);

                foreach (var warning in result.Warnings)
                {
                    Logger.Warn("Providers: {warning}", warning);
                }

                if (result.Descriptors.Count > 0)
                {
                    Logger.Info("Loaded {count} provider descriptor(s) from {path}.",
                        result.Descriptors.Count, _currentPathInfo.ProvidersFolderPath);
                }

                // Callers such as SaveProvider get the loader's warnings even on success; an empty
                // list means the scan raised none.
                return result.Warnings;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex, "Failed to load provider descriptors.");
                API.Configuration.ProviderExtensions.Clear();
                // A failure comes back as a one-entry warning list holding the exception message,
                // the same shape as a successful result.
                return new[] { ex.Message };
            }
        }

        /// <summary>
        /// Normalizes text by trimming surrounding punctuation
        /// </summary>
        private string NormalizeText(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            // Trim removes these characters only at both ends, so "\"e.g.\"" becomes "e.g" and
            // "(term)." becomes "term".
            return input.Trim(TrimChars);
        }

        public AIProviderSettings AIProviderSettings { get => _settingsProvider; }
        public AIConfiguration Configuration { get => _configuration; }
        public string ProvidersFolderPath { get => _currentPathInfo.ProvidersFolderPath; }
        public System.Collections.Generic.IReadOnlyCollection<string> BuiltInProviderIds { get => _builtInIds; }

        /// <summary>
        /// Persists a single provider JSON file. Existing files of the same id are
        /// overwritten. Returns warnings produced by the post-save reload.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<string> SaveProvider(string id, string json)
        {
            // Bad input is reported as a warning list, like I/O failures below, rather than
            // thrown.
            if (string.IsNullOrWhiteSpace(id)) return new[] { "Cannot save: id is required." };
            if (string.IsNullOrWhiteSpace(json)) return new[] { "Cannot save: empty JSON content." };

            try
            {
                var folder = _currentPathInfo.ProvidersFolderPath;
                // The id becomes the file name unchanged, so "my-provider" maps to
                // "my-provider.json". Problems inside the json only surface as warnings from the
                // reload.
                var path = System.IO.Path.Combine(folder, id + ".json");
                System.IO.File.WriteAllText(path, json);
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex, "Failed to save provider '{id}'.", id);
                return new[] { ex.Message };
            }

            return LoadProviders();
        }

        /// <summary>
        /// Deletes the on-disk JSON for the given provider id. For built-ins this also records
        /// the deletion in the seed history so the next <c>Load()</c> does not resurrect the file.
        /// </summary>
        public bool DeleteProvider(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) return false;

            try
            {
                var folder = _currentPathInfo.ProvidersFolderPath;
                var path = System.IO.Path.Combine(folder, id + ".json");
                // Returns false for a blank id, a missing file or any exception. It returns true
                // only after the file is gone and the registry has been reloaded.
                if (!System.IO.File.Exists(path)) return false;

                System.IO.File.Delete(path);

                // Only manifest ids are recorded, since only built-ins are laid down again by
                // seeding on Load.
                if (_builtInIds.Contains(id))
                {
                    _seeder.RecordDeletion(folder, id);
                }

                LoadProviders();
                return true;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex, "Failed to delete provider '{id}'.", id);
                return false;
            }
        }

        /// <summary>
        /// Resets a built-in provider to its embedded JSON, discarding any local edits.
        /// Returns <c>false</c> for non-built-in ids.
        /// </summary>
        public bool ResetProviderToDefault(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) return false;
            // Only manifest ids can be reset; a user-created descriptor has no embedded JSON to
            // restore.
            if (!_builtInIds.Contains(id)) return false;

            var ok = _seeder.ResetToDefault(_currentPathInfo.ProvidersFolderPath, id);
            if (ok)
            {
                LoadProviders();
            }
            return ok;
        }

        public System.Collections.Generic.List<string> RemovedConnections { get => _removedConnections; set { _removedConnections = value; } }
        public System.Collections.Generic.List<string> RemovedPrompts { get => _removedPrompts; set { _removedPrompts = value; } }

        public ModelPrompt GetPrompt(string id)
        {
            // Exact, case-sensitive Id match; returns null when no prompt has this id.
            return AIProviderSettings.Prompts.FirstOrDefault(p => p.Id == id);
        }

        public ModelConnection GetConnection(string id)
        {
            return Configuration.Connections.FirstOrDefault(c => c.Id == id);
        }

        public void Save()
        {
            // Defensive: the connections editor's VM has guards to keep only one selected at a time,
            // but stale or imported configurations can still ship with multiple selected rows.
            // Force at most one active row per side before we serialise so Load() never ends up
            // guessing between two “active” entries.
            var connSel = Configuration?.Connections;
            // Runs before serialising so memory and disk agree on the single selected row.
            EnforceSingleSelection(connSel,
                selector: c => c.Selected,
                setter: (c, v) => c.Selected = v,
                nameOf: c => c.Name,
                itemKind: "connection");

            var promptSel = AIProviderSettings?.Prompts;
            EnforceSingleSelection(promptSel,
                selector: p => p.Selected,
                setter: (p, v) => p.Selected = v,
                nameOf: p => p.Name,
                itemKind: "prompt");

            // OnSave fires only after both writes succeed. An exception from either write skips
            // the log line and the event.
            _fileStorage.Save(_currentPathInfo.ConnectionsFilePath, Configuration);
            _fileStorage.Save(_currentPathInfo.ProviderSettingsFilePath, AIProviderSettings);

            // Single consolidated trace line per save — easier to grep/diff in the log
            // than scattered per-setting logs, and shows the full “session shape” in one go.
            LogSelectedSettings();

            OnSave?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Keeps only the last selected entry when multiple rows ship with
        /// <c>Selected = true</c>. Logs a warning so we have a breadcrumb
        /// when imported / migrated configurations needed normalisation.
        /// </summary>
        private static void EnforceSingleSelection<T>(
            System.Collections.Generic.IList<T> items,
            System.Func<T, bool> selector,
            System.Action<T, bool> setter,
            System.Func<T, string> nameOf,
            string itemKind)
            where T : class
        {
            // A null list, an empty list and null entries are all skipped.
            if (items == null || items.Count == 0) return;

            // keptIndex ends at the last selected row. For rows [A*, B, C*, D*], count is 3, D is
            // kept, and A and C are cleared.
            int keptIndex = -1;
            int count = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null && selector(items[i]))
                {
                    keptIndex = i;
                    count++;
                }
            }

            // With zero or one selected row nothing changes and nothing is logged; zero is not
            // promoted to one.
            if (count <= 1) return;

            var demoted = new System.Collections.Generic.List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                if (i == keptIndex || items[i] == null) continue;
                if (selector(items[i]))
                {
                    demoted.Add(nameOf(items[i]) ?? "<unnamed>");
                    setter(items[i], false);
                }
            }

            Logger.Warn(
                "Multiple {kind} rows had Selected=true ({count}); kept '{kept}' and cleared {cleared}.",
                itemKind,
                count,
                nameOf(items[keptIndex]) ?? "<unnamed>",
                string.Join(", ", demoted));
        }

        /// <summary>
        /// Emits a single compact INFO line describing the active translation settings
        /// after a save. Skipped when INFO logging is disabled.
        /// </summary>
        private void LogSelectedSettings()
        {
            // Checked first so the lookups and the argument array are skipped entirely when INFO
            // is off.
            if (!Logger.IsInfoEnabled) return;

            // Failures here are only logged, so Save still raises OnSave.
            try
            {
                // When no row is selected, the log line names the first row instead.
                var connection = Configuration?.Connections?.FirstOrDefault(c => c.Selected)
                                 ?? Configuration?.Connections?.FirstOrDefault();
                var prompt = AIProviderSettings?.Prompts?.FirstOrDefault(p => p.Selected)
                             ?? AIProviderSettings?.Prompts?.FirstOrDefault();
                var s = AIProviderSettings;

                Logger.Info(
                    "AI Bridge settings saved. " +
                    "Connection={ConnectionName} (provider={Provider}, model={Model}), " +
                    "Prompt={PromptName} (mode={PromptMode}), " +
                    "AutoTranslate={AutoTranslate}, UseCachedResults={UseCachedResults}, " +
                    "UseTerminologyProvider={UseTerminologyProvider}, IncludeTags={IncludeTags}, " +
                    "IgnoreTranslated={IgnoreTranslated}, IncludeTranslation={IncludeTranslation}, " +
                    "TranslationMatchValue={TranslationMatchValue}, TermbaseMaxResultCount={TermbaseMaxResultCount}",
                    connection?.Name ?? "<none>",
                    connection?.Provider ?? "<none>",
                    connection?.Model ?? "<none>",
                    prompt?.Name ?? "<none>",
                    prompt?.Mode,
                    s?.AutoTranslate,
                    s?.UseCachedResults,
                    s?.UseTerminologyProvider,
                    s?.IncludeTags,
                    s?.IgnoreTranslated,
                    s?.IncludeTranslation,
                    s?.TranslationMatchValue,
                    s?.TermbaseMaxResultCount
                );
            }
            catch (System.Exception ex)
            {
                Logger.Warn(ex, "Failed to log selected settings on save.");
            }
        }
    }
}
