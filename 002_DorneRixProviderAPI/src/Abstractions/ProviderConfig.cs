using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>The runtime settings of one connection, mapped from a stored ModelConnection.</summary>
    public class ProviderConfig
    {
        public string DescriptorId { get; set; }

        public string BaseUrl { get; set; }

        public ApiSurface PreferredSurface { get; set; }

        public string ModelsPath { get; set; }

        /// <summary>The API key or bearer token.</summary>
        public string Credentials { get; set; }

        public string Model { get; set; }

        /// <summary>The Azure deployment, split off the endpoint.</summary>
        public string Deployment { get; set; }

        public AuthScheme AuthScheme { get; set; }

        public bool? IsReasoningModel { get; set; }

        /// <summary>Catalog parameters (temperature, max_tokens, ...) the model accepts.</summary>
        public IReadOnlyDictionary<string, object> ParameterValues { get; set; }

        /// <summary>Free-form fields and provider settings (e.g. tenant_id, drarovex.* overrides).</summary>
        public IReadOnlyDictionary<string, object> ExtraParameters { get; set; }
    }
}
