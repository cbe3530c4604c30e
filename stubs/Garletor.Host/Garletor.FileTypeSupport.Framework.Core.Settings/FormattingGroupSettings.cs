// Stand-in for the studio platform's stored form of a formatting group: formatting name to value.
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public class FormattingGroupSettings
    {
        public Dictionary<string, string> FormattingItems { get; } = new Dictionary<string, string>();

        /// <summary>The formatting as a list shows it, e.g. "Bold: True; Italic: True".</summary>
        public string FormattingDescription => string.Join("; ", FormattingItems.Select(item => item.Key + ": " + item.Value));
    }
}
