/*
 * Maps a term and its translation to the JSON keys "term" and "translation"; Status is left out of
 * the JSON when it is null.
 */
using Newtonsoft.Json;

namespace DorneRix.Provider.Translation
{
    public class TermEntryModel
    {
        [JsonProperty("term")]
        public string Source { get; set; }

        [JsonProperty("translation")]
        public string Translation { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
    }
}
