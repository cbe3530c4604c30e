/*
 * Per-provider options: chosen prompt and connection, caching, terminology lookup, tag handling,
 * and how existing translations are matched and included.
 */
using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.Interfaces
{
	public interface IProviderOptions
	{
		ModelPrompt Prompt { get; set; }

		ModelConnection Connection { get; set; }

		bool UseCachedResults { get; set; }

		bool UseTerminologyProvider { get; set; }

		string TermbaseUri { get; set; }

		int TermbaseSearchDepth { get; set; }

		bool IncludeTags { get; set; }

		int TranslationMatchValue { get; set; }

		/// <summary>
		/// Read-only, so implementations supply this value themselves.
		/// </summary>
		string TranslationOriginType { get; }

		bool IncludeTranslation { get; set; }

		bool IgnoreTranslated { get; set; }

		bool IncludeContextSegments { get; set; }
	}
}
