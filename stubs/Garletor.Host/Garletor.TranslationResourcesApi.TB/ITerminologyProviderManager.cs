// Stand-in for the studio's terminology API: gives the provider of a termbase URI.
using System;

namespace Garletor.TranslationResourcesApi.TB
{
    public interface ITerminologyProviderManager
    {
        ITerminologyProvider GetTerminologyProvider(Uri uri);
    }
}
