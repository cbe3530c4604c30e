/*
 * Holds translated units; JsonIgnore keeps them out of Newtonsoft.Json serialization.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguagePlatform.Core;

namespace DorneRix.Provider.Translation
{
	public interface ITranslationResult
	{
		[JsonIgnore]
		List<TranslatedUnit> Units { get; set; }
	}
}
