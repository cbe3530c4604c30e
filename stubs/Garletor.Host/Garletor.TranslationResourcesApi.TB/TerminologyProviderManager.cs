// Stand-in for the studio's terminology API: knows the file termbase (ttb.file URIs); each call gives a new,
// not yet initialised provider.
using System;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;

namespace Garletor.TranslationResourcesApi.TB
{
    public class TerminologyProviderManager : ITerminologyProviderManager
    {
        public static TerminologyProviderManager Instance { get; } = new TerminologyProviderManager();

        public ITerminologyProvider GetTerminologyProvider(Uri uri)
        {
            if (!string.Equals(uri.Scheme, SQLiteFileBasedTerminologyProvider.Scheme, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("No terminology provider for " + uri);
            }
            return new SQLiteFileBasedTerminologyProvider(uri);
        }
    }
}
