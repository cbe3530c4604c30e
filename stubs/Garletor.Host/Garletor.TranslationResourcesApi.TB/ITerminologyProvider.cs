// Stand-in for the studio's terminology API: a termbase as the studio reads it.
using System;

namespace Garletor.TranslationResourcesApi.TB
{
    public interface ITerminologyProvider : IDisposable
    {
        Uri Uri { get; }

        string Name { get; }

        string Description { get; }

        Definition Definition { get; }

        bool IsInitialized { get; }

        void Initialize();
    }
}
