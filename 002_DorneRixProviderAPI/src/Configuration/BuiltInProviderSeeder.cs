using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace DorneRix.Provider.API.Configuration
{
    /// <summary>
    /// Copies Providers/*.json from the embedded resource manifest into the user profile on
    /// first run and when newer versions ship. Uses a sidecar state file to track what the
    /// seeder installed and what version it shipped, so built-ins stay active while the user
    /// still wins control over local edits or deletions.
    /// </summary>
    public class BuiltInProviderSeeder
    {
        private const string StateFileName = ".builtin-state.json";

        /// <summary>
        /// Seeds the target Providers folder from the embedded manifest.
        /// </summary>
        /// <param name="providersFolder">Target user folder/Providers.</param>
        /// <param name="legacyCustomProvidersFolder">
        /// Path to paths.CustomProvidersFolder; may be null. JSON files left over in this
        /// folder from a prior release are copied once (a marker file prevents repeats).
        /// </param>
        public SeedResult Seed(string providersFolder, string legacyCustomProvidersFolder)
        {
            // Bad input ends the run early with a warning instead of an exception.
            SeedResult result = new SeedResult();
            if (string.IsNullOrWhiteSpace(providersFolder))
            {
                result.Warnings.Add("Providers folder path is null/empty; skipping seeding.");
                return result;
            }

            try
            {
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(providersFolder);
            }
            catch (Exception ex)
            {
                result.Warnings.Add($"Could not create Providers folder '{providersFolder}': {ex.Message}");
                return result;
            }

            // Migration runs before seeding, so a legacy file that shares a built-in's name is in
            // place first. On a first run with no state entry for that id, the seeder adopts that
            // file instead of overwriting it.
            MigrateLegacyFolder(legacyCustomProvidersFolder, providersFolder, result);

            BuiltInManifest manifest = BuiltInProviderResources.LoadManifest();
            if (manifest?.Providers == null || manifest.Providers.Count == 0)
            {
                result.Warnings.Add("Embedded built-in manifest is empty; no providers to seed.");
                return result;
            }

            string statePath = Path.Combine(providersFolder, StateFileName);
            BuiltInState state = LoadState(statePath);

            foreach (BuiltInManifestEntry entry in manifest.Providers)
            {
                if (entry == null || string.IsNullOrWhiteSpace(entry.Id) || string.IsNullOrWhiteSpace(entry.Resource))
                    continue;
                SeedOne(providersFolder, entry, state, result);
            }

            // State is written once, after every entry. If the run stops early, files written in
            // this run have no entry and are adopted by the next run.
            SaveState(statePath, state, result);
            return result;
        }

        /// <summary>
        /// Copies any *.json files out of the legacy CustomProviders folder that do not yet
        /// exist in the target folder. Runs only once; a marker file records completion.
        /// </summary>
        private static void MigrateLegacyFolder(string legacy, string target, SeedResult result)
        {
            if (string.IsNullOrWhiteSpace(legacy) || !Directory.Exists(legacy))
                return;

            // The marker lives in the target folder, so each new target folder gets its own
            // one-time migration.
            string marker = Path.Combine(target, ".migrated-from-CustomProviders");
            if (File.Exists(marker))
                return; // already migrated

            try
            {
                foreach (string file in Directory.GetFiles(legacy, "*.json", SearchOption.TopDirectoryOnly))
                {
                    string destination = Path.Combine(target, Path.GetFileName(file));
                    // Existing target files are never overwritten, and the legacy folder is only
                    // read.
                    if (!File.Exists(destination))
                    {
                        File.Copy(file, destination);
                        result.MigratedFiles.Add(Path.GetFileName(file));
                    }
                }

                // Drop a marker so the migration never runs twice. The legacy folder is
                // left in place.
                File.WriteAllText(marker, $"Migrated from CustomProviders folder on {DateTime.UtcNow:o}");
            }
            catch (Exception ex)
            {
                result.Warnings.Add($"Failed to migrate from legacy CustomProviders folder: {ex.Message}");
            }
        }

        private static void SeedOne(string providersFolder, BuiltInManifestEntry entry, BuiltInState state, SeedResult result)
        {
            string filePath = Path.Combine(providersFolder, entry.Id + ".json");
            byte[] embedded;
            string embeddedHash;

            try
            {
                embedded = BuiltInProviderResources.ReadResourceBytes(entry.Resource);
                if (embedded == null)
                {
                    result.Warnings.Add($"Embedded resource '{entry.Resource}' for provider '{entry.Id}' was not found.");
                    return;
                }
                embeddedHash = BuiltInProviderResources.ComputeSha256(embedded);
            }
            catch (Exception ex)
            {
                result.Warnings.Add($"Failed to read embedded resource '{entry.Resource}': {ex.Message}");
                return;
            }

            // Ids match ignoring case, while the file name is built from the manifest id as
            // written.
            BuiltInStateEntry stateEntry = state.Entries.FirstOrDefault(
                s => string.Equals(s.Id, entry.Id, StringComparison.OrdinalIgnoreCase));

            // User-deleted providers stay deleted across upgrades — the user's deletion wins
            // over bundled defaults until they explicitly reset.
            if (stateEntry != null && stateEntry.UserDeleted)
            {
                // The id is deleted and the file is still gone, so nothing is written and the
                // state entry stays as it is.
                if (!File.Exists(filePath))
                    return;

                // The file is back — clear the deletion flag so the seeder manages it again.
                stateEntry.UserDeleted = false;
            }

            if (!File.Exists(filePath))
            {
                try
                {
                    File.WriteAllBytes(filePath, embedded);
                    result.SeededIds.Add(entry.Id);
                    // State is recorded only after the write succeeds. A failed write leaves no
                    // entry, so the next run tries the write again.
                    UpsertState(state, entry.Id, entry.Version, embeddedHash);
                }
                catch (Exception ex)
                {
                    result.Warnings.Add($"Failed to seed provider '{entry.Id}': {ex.Message}");
                }

                return;
            }

            // File exists. Adopt it for tracking even when the state file doesn't know about it.
            if (stateEntry == null)
            {
                // Adopt the existing file: its current content is what we treat as the
                // baseline. Subsequent upgrades compare against this hash to decide whether
                // they can safely overwrite (user hasn't edited) or must preserve (user has).
                string currentHash = BuiltInProviderResources.ComputeFileSha256(filePath);
                UpsertState(state, entry.Id, entry.Version, currentHash);
                return;
            }

            // Already tracked. Only attempt upgrades when the embedded version is newer.
            if (entry.Version <= stateEntry.SeededVersion)
                return;

            string seededFileHash = BuiltInProviderResources.ComputeFileSha256(filePath);
            // The comparison ignores case, so upper-case and lower-case hex strings of the same
            // hash match.
            if (string.Equals(seededFileHash, stateEntry.SeededHash, StringComparison.OrdinalIgnoreCase))
            {
                // The user hasn't edited what we last wrote — safe to overwrite.
                try
                {
                    File.WriteAllBytes(filePath, embedded);
                    result.UpgradedIds.Add(entry.Id);
                    // Version and hash are advanced only after the write succeeds, so a failed
                    // upgrade is retried on the next run.
                    stateEntry.SeededVersion = entry.Version;
                    stateEntry.SeededHash = embeddedHash;
                }
                catch (Exception ex)
                {
                    result.Warnings.Add($"Failed to upgrade built-in provider '{entry.Id}': {ex.Message}");
                }
            }
            else
            {
                // User edited the file. Preserve their edits and leave the state unchanged.
                result.SkippedDueToUserEditIds.Add(entry.Id);
            }
        }

        /// <summary>
        /// Record a user-driven deletion so future seeder runs won't resurrect the file.
        /// </summary>
        public void RecordDeletion(string providersFolder, string id)
        {
            if (string.IsNullOrWhiteSpace(providersFolder) || string.IsNullOrWhiteSpace(id))
                return;

            string statePath = Path.Combine(providersFolder, StateFileName);
            BuiltInState state = LoadState(statePath);
            BuiltInStateEntry entry = state.Entries.FirstOrDefault(
                e => string.Equals(e.Id, id, StringComparison.OrdinalIgnoreCase));

            if (entry == null)
            {
                // An id with no entry yet starts at version 0 with no recorded hash.
                entry = new BuiltInStateEntry { Id = id };
                state.Entries.Add(entry);
            }

            entry.UserDeleted = true;
            try { SaveState(statePath, state, result: null); } catch { /* non-critical */ }
        }

        /// <summary>
        /// Force the seeder to re-write a built-in provider from the embedded manifest,
        /// clearing any user deletion flag and resetting the tracked version and hash.
        /// </summary>
        public bool ResetToDefault(string providersFolder, string id)
        {
            if (string.IsNullOrWhiteSpace(providersFolder) || string.IsNullOrWhiteSpace(id))
                return false;

            BuiltInManifest manifest = BuiltInProviderResources.LoadManifest();
            BuiltInManifestEntry entry = manifest?.Providers?.FirstOrDefault(
                p => string.Equals(p.Id, id, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
                return false;

            byte[] embedded = BuiltInProviderResources.ReadResourceBytes(entry.Resource);
            if (embedded == null)
                return false;

            try
            {
                Directory.CreateDirectory(providersFolder);
                string filePath = Path.Combine(providersFolder, id + ".json");
                // Reset overwrites the file whether or not the user edited it.
                File.WriteAllBytes(filePath, embedded);

                string statePath = Path.Combine(providersFolder, StateFileName);
                BuiltInState state = LoadState(statePath);
                BuiltInStateEntry stateEntry = state.Entries.FirstOrDefault(
                    e => string.Equals(e.Id, id, StringComparison.OrdinalIgnoreCase));
                if (stateEntry == null)
                {
                    stateEntry = new BuiltInStateEntry { Id = id };
                    state.Entries.Add(stateEntry);
                }
                // The state now describes the content just written, so later upgrades treat this
                // file as unedited.
                stateEntry.UserDeleted = false;
                stateEntry.SeededVersion = entry.Version;
                stateEntry.SeededHash = BuiltInProviderResources.ComputeSha256(embedded);
                SaveState(statePath, state, result: null);
                return true;
            }
            catch { return false; }
        }

        private static void UpsertState(BuiltInState state, string id, int version, string hash)
        {
            BuiltInStateEntry existing = state.Entries.FirstOrDefault(
                e => string.Equals(e.Id, id, StringComparison.OrdinalIgnoreCase));
            if (existing == null)
            {
                state.Entries.Add(new BuiltInStateEntry
                {
                    Id = id,
                    SeededVersion = version,
                    SeededHash = hash
                });
            }
            else
            {
                existing.SeededVersion = version;
                existing.SeededHash = hash;
            }
        }

        private static BuiltInState LoadState(string statePath)
        {
            // With no state file, every existing provider file is adopted as unedited on the next
            // seed.
            if (!File.Exists(statePath))
                return new BuiltInState { Entries = new List<BuiltInStateEntry>() };

            try
            {
                string json = File.ReadAllText(statePath);
                BuiltInState state = JsonConvert.DeserializeObject<BuiltInState>(json);
                if (state == null)
                {
                    // A file containing the JSON literal null deserializes to null and is treated
                    // as empty state.
                    state = new BuiltInState();
                    state.Entries = new List<BuiltInStateEntry>();
                }
                return state;
            }
            catch
            {
                // A malformed state file shouldn't block startup; start fresh and let the next
                // save repair the file.
                return new BuiltInState { Entries = new List<BuiltInStateEntry>() };
            }
        }

        private static void SaveState(string statePath, BuiltInState state, SeedResult result)
        {
            try
            {
                string json = JsonConvert.SerializeObject(state, Formatting.Indented);
                File.WriteAllText(statePath, json);
            }
            catch (Exception ex)
            {
                // RecordDeletion and ResetToDefault pass a null result, so a failed save there is
                // not reported.
                result?.Warnings.Add($"Failed to write seeder state '{statePath}': {ex.Message}");
            }
        }
    }

    /// <summary>
    /// Outcome of one seeder run. Callers can log these or surface them in the UI; the seeder
    /// itself never throws on bad inputs because startup must not fail just because a single
    /// entry is malformed.
    /// </summary>
    public class SeedResult
    {
        /// <summary>
        /// Ids are added in manifest order, and each id appears in at most one of these lists per
        /// run.
        /// </summary>
        public List<string> SeededIds { get; } = new List<string>();
        public List<string> UpgradedIds { get; } = new List<string>();
        public List<string> SkippedDueToUserEditIds { get; } = new List<string>();
        public List<string> MigratedFiles { get; } = new List<string>();
        public List<string> Warnings { get; } = new List<string>();
    }

    /// <summary>
    /// Sidecar file content. <c>Entries</c> is the persisted state; the seeder reads it
    /// before and rewrites it after every run.
    /// </summary>
    public class BuiltInState
    {
        [JsonProperty("entries")]
        public List<BuiltInStateEntry> Entries { get; set; } = new List<BuiltInStateEntry>();
    }

    /// <summary>
    /// One tracked built-in. SeededVersion and SeededHash describe the content the seeder last
    /// wrote or adopted for this id.
    /// </summary>
    public class BuiltInStateEntry
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("seededVersion")]
        public int SeededVersion { get; set; }

        [JsonProperty("seededHash")]
        public string SeededHash { get; set; }

        /// <summary>
        /// Set by RecordDeletion. While set and the file is absent, the seeder never recreates the
        /// file.
        /// </summary>
        [JsonProperty("userDeleted")]
        public bool UserDeleted { get; set; }
    }
}
