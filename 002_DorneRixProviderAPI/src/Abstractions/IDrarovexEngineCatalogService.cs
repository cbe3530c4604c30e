using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>Lists the Drarovex Cloud engines (per language pair) a connection can translate with.</summary>
    public interface IDrarovexEngineCatalogService
    {
        Task<DrarovexEngineCatalogResult> ListEnginesAsync(ModelConnection connection, CancellationToken cancellationToken = default);
    }
}
