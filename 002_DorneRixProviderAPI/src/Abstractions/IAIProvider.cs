using System;
using System.Threading;
using System.Threading.Tasks;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>A provider created for one connection: translates requests, or answers them from its cache.</summary>
    public interface IAIProvider : IDisposable
    {
        ProviderDescriptor Descriptor { get; }

        ProviderConfig Config { get; }

        /// <summary>The cached response to the request, or null; never calls the service.</summary>
        AIResponse GetCacheItem(TranslateRequest request, CancellationToken cancellationToken = default(CancellationToken));

        Task<AIResponse> TranslateAsync(TranslateRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
