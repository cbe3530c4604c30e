using System;
using System.Collections.Generic;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Models
{
    /// <summary>
    /// A stored connection: which provider, endpoint and model, its credentials and the
    /// parameter values sent with its requests.
    /// </summary>
    public class ModelConnection
    {
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>The provider descriptor id (e.g. "openai", "azure-openai").</summary>
        public string Provider { get; set; }

        /// <summary>The base URL; empty means the descriptor's default.</summary>
        public string Endpoint { get; set; }

        public string Model { get; set; }

        public string ModelsPath { get; set; }

        public string ApiKey { get; set; }

        /// <summary>The chosen scheme; null means the descriptor's default.</summary>
        public AuthScheme? AuthScheme { get; set; }

        /// <summary>Whether the model reasons; null means detect from the model id.</summary>
        public bool? IsReasoningModel { get; set; }

        public Dictionary<string, object> ParameterValues { get; set; } = new Dictionary<string, object>(StringComparer.Ordinal);

        public Dictionary<string, object> ExtraParameters { get; set; } = new Dictionary<string, object>(StringComparer.Ordinal);

        public bool Selected { get; set; }

        /// <summary>A copy whose parameter dictionaries are copies too.</summary>
        public ModelConnection Clone()
        {
            var clone = (ModelConnection)MemberwiseClone();
            clone.ParameterValues = ParameterValues == null ? null : new Dictionary<string, object>(ParameterValues, StringComparer.Ordinal);
            clone.ExtraParameters = ExtraParameters == null ? null : new Dictionary<string, object>(ExtraParameters, StringComparer.Ordinal);
            return clone;
        }
    }
}
