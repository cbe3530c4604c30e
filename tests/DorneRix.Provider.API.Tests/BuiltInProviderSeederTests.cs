/*
 * Tests the seeder that copies the manifest's built-in provider JSON files into a temporary folder
 * and tracks them in a .builtin-state.json file there. The first test seeds the folder and checks
 * that the loader reads every file back. It then rewinds the recorded versions to force an
 * upgrade, in which the file the user edited is skipped and the rest are upgraded. The second test
 * shows that a recorded deletion survives later seeding until ResetToDefault restores the packaged
 * text.
 */
using System;
using System.IO;
using System.Linq;
using DorneRix.Provider.API.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DorneRix.Provider.API.Tests
{
    public class BuiltInProviderSeederTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "seederTests_" + Guid.NewGuid().ToString("N"));
        private readonly BuiltInProviderSeeder _seeder = new BuiltInProviderSeeder();

        /// <summary>
        /// A recursive Directory.Delete throws if the folder is missing, so each test here seeds at
        /// least once.
        /// </summary>
        public void Dispose() => Directory.Delete(_folder, true);

        private string FileOf(string id) => Path.Combine(_folder, id + ".json");

        /// <summary>
        /// The ids are read from the embedded manifest each time, so the expected ids follow
        /// whatever built-ins ship and the test keeps no list of its own.
        /// </summary>
        private string[] ManifestIds => BuiltInProviderResources.BuiltInIds(BuiltInProviderResources.LoadManifest()).ToArray();

        [Fact]
        public void SeedsEveryBuiltInAndAnUpgradeKeepsTheUsersEdit()
        {
            var first = _seeder.Seed(_folder, null);

            Assert.Empty(first.Warnings);
            Assert.Contains("openai", ManifestIds);
            Assert.Equal(ManifestIds, first.SeededIds);
            var loaded = new CustomProvidersLoader().LoadFromFolder(_folder);
            Assert.Empty(loaded.Warnings);
            Assert.Equal(ManifestIds.OrderBy(i => i), loaded.Descriptors.Select(d => d.Id).OrderBy(i => i));

            // The user edits one file; then a newer release ships (the state recorded an older version).
            File.WriteAllText(FileOf("openai"), "{ \"id\": \"openai\", \"displayName\": \"My OpenAI\" }");
            string statePath = Path.Combine(_folder, ".builtin-state.json");
            var state = JObject.Parse(File.ReadAllText(statePath));
            // Setting every entry's seededVersion to 0 makes each built-in look older than the
            // shipped release, and the next Seed call then takes the upgrade path.
            foreach (var entry in state["entries"]) entry["seededVersion"] = 0;
            File.WriteAllText(statePath, state.ToString());

            var upgrade = _seeder.Seed(_folder, null);

            // Only openai was rewritten after seeding. The seeder leaves it alone and upgrades
            // every other manifest id, in manifest order.
            Assert.Equal(new[] { "openai" }, upgrade.SkippedDueToUserEditIds);
            Assert.Equal(ManifestIds.Where(i => i != "openai"), upgrade.UpgradedIds);
            Assert.Contains("My OpenAI", File.ReadAllText(FileOf("openai")));
        }

        [Fact]
        public void ADeletionIsRecordedUntilTheBuiltInIsReset()
        {
            _seeder.Seed(_folder, null);
            File.Delete(FileOf("deepseek"));
            _seeder.RecordDeletion(_folder, "deepseek");

            // RecordDeletion marks deepseek, so the next Seed neither reports nor rewrites it.
            // SeededIds is empty because no other file is missing either.
            Assert.Empty(_seeder.Seed(_folder, null).SeededIds);
            Assert.False(File.Exists(FileOf("deepseek")));

            File.WriteAllText(FileOf("openai"), "{}");
            Assert.True(_seeder.ResetToDefault(_folder, "deepseek"));
            Assert.True(_seeder.ResetToDefault(_folder, "openai"));
            // An id outside the manifest yields false. A deleted built-in and an edited one are
            // both restored.
            Assert.False(_seeder.ResetToDefault(_folder, "not-built-in"));

            Assert.True(File.Exists(FileOf("deepseek")));
            Assert.Equal(BuiltInProviderResources.ReadResourceText("openai.json"), File.ReadAllText(FileOf("openai")));
        }
    }
}
