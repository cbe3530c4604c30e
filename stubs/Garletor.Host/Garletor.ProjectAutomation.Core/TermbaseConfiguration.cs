// Stand-in for the studio platform's project termbase configuration: the termbases and the recognition options.
using System.Collections.Generic;

namespace Garletor.ProjectAutomation.Core
{
    public class TermbaseConfiguration
    {
        public List<Termbase> Termbases { get; } = new List<Termbase>();

        public TermRecognitionOptions TermRecognitionOptions { get; set; } = new TermRecognitionOptions();
    }
}
