// Stand-in for the studio platform's stored form of a formatting group: formatting name to value.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public class FormattingGroupSettings
    {
        public Dictionary<string, string> FormattingItems { get; } = new Dictionary<string, string>();
    }
}
