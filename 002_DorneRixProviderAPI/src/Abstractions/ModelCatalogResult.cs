using System;
using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    public class ModelCatalogResult
    {
        public IReadOnlyList<string> Models { get; set; } = Array.Empty<string>();

        /// <summary>True when the list came from the provider's endpoint.</summary>
        public bool FromDynamicEndpoint { get; set; }

        public string Message { get; set; }
    }
}
