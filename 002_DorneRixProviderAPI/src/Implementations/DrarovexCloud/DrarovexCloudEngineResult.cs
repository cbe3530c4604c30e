using System.Collections.Generic;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud;

/// <summary>Result of listing Drarovex Cloud translation engines.</summary>
public class DrarovexCloudEngineResult
{
	/// <summary>Whether the listing succeeded.</summary>
	public bool Success { get; set; }

	/// <summary>Parsed generative-translation language pairs (empty when none found).</summary>
	public IReadOnlyList<DrarovexTranslationEngine> Engines { get; set; } =
		System.Array.Empty<DrarovexTranslationEngine>();

	/// <summary>User-facing status message.</summary>
	public string? Message { get; set; }
}
