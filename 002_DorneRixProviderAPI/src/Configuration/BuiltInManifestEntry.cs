using Newtonsoft.Json;

namespace DorneRix.Provider.API.Configuration
{
    /// <summary>
    /// Seeder-side manifest entry linking a built-in provider id to its packaged resource path.
    /// The id also names the Providers/&lt;id&gt;.json file the user sees.
    /// </summary>
    public class BuiltInManifestEntry
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// This value is compared against the stored SeededVersion. Unedited installed copies
        /// upgrade only when it increases.
        /// </summary>
        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("resource")]
        public string Resource { get; set; }
    }
}
