using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Interfaces;
using Newtonsoft.Json;

namespace DorneRix.Provider.Model
{
	/// <summary>
	/// The settings of one provider instance, saved as its state (JSON) in the project.
	/// </summary>
	public class ProviderOptions : IProviderOptions
	{
		public ModelPrompt Prompt { get; set; }

		public ModelConnection Connection { get; set; }

		public bool UseCachedResults { get; set; }

		public bool UseTerminologyProvider { get; set; }

		public string TermbaseUri { get; set; }

		public int TermbaseSearchDepth { get; set; }

		public int TermbaseMaxResultCount { get; set; }

		public int TermbaseMinimumMatchValue { get; set; }

		public bool IncludeTags { get; set; }

		public int TranslationMatchValue { get; set; }

		/// <summary>The proposals are machine translations.</summary>
		[JsonIgnore]
		public string TranslationOriginType => "nmt";

		public bool IncludeTranslation { get; set; }

		public bool IgnoreTranslated { get; set; }

		public bool IncludeContextSegments { get; set; }

		/// <summary>The selected prompt's mode (translate or refine).</summary>
		[JsonIgnore]
		public TranslationRequestMode Mode => Prompt?.Mode ?? TranslationRequestMode.Translate;
	}
}
