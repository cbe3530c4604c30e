// Stand-in for the studio platform's terminology provider manager: opens the termbase a URI names.
// File termbases in TBX are the one kind this stand-in opens.
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class TerminologyProviderManager
    {
        public static TerminologyProviderManager Instance { get; } = new TerminologyProviderManager();

        /// <summary>The termbase of a file URI ending in .tbx; null for any other URI.</summary>
        public ITerminologyProvider GetTerminologyProvider(Uri uri)
        {
            if (uri == null || !uri.IsFile || !uri.LocalPath.EndsWith(".tbx", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return new TbxTerminologyProvider(uri.LocalPath);
        }
    }
}
