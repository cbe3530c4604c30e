// Stand-in for the studio platform's reference to a translation provider in a project: its URI and saved state.
using System;

namespace Garletor.ProjectAutomation.Core
{
    public class TranslationProviderReference
    {
        public Uri Uri { get; set; }

        public string State { get; set; }
    }
}
