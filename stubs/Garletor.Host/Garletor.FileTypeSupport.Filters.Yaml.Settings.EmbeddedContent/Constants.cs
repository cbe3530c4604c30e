// Stand-in for the YAML filter's constants: the display names of the standard context types, both ways.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent
{
    public static class Constants
    {
        public static readonly Lazy<Dictionary<string, string>> StandardContextTypeDisplayNames =
            new Lazy<Dictionary<string, string>>(() => StandardContextTypes.StandardContextData.ToDictionary(c => c.Key, c => c.Value.Name));

        public static readonly Lazy<Dictionary<string, string>> StandardContextDisplayNameToType =
            new Lazy<Dictionary<string, string>>(() => StandardContextTypeDisplayNames.Value.ToDictionary(c => c.Value, c => c.Key));
    }
}
