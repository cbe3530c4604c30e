/*
 * Extends BaseResponse with the translated units, which are excluded from JSON serialization.
 */
using System.Collections.Generic;
using DorneRix.Provider.API.Models;
using Newtonsoft.Json;

namespace DorneRix.Provider.Translation;

public class TranslationResult : BaseResponse, ITranslationResult
{
    [JsonIgnore]
    public List<TranslatedUnit> Units { get; set; }
}
