/*
 * Result of listing engines: a success flag, the engines (empty by default) and a message.
 */
using System;
using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    public class DrarovexEngineCatalogResult
    {
        public bool Success { get; set; }

        public IReadOnlyList<DrarovexTranslationEngine> Engines { get; set; } = Array.Empty<DrarovexTranslationEngine>();

        public string Message { get; set; }
    }
}
