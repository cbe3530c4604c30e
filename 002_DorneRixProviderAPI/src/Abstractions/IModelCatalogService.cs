using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>Lists the models of a provider: from its endpoint, else from a static list.</summary>
    public interface IModelCatalogService
    {
        IReadOnlyList<string> GetStaticModels(string providerId);

        Task<ModelCatalogResult> ListModelsAsync(ModelConnection connection, CancellationToken cancellationToken = default);
    }
}
