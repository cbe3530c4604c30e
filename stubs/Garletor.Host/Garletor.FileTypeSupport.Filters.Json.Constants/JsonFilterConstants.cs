// Stand-in for the JSON filter's constants: the display names of the document structure types its text can have.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Constants
{
    public static class JsonFilterConstants
    {
        public static readonly Lazy<Dictionary<string, string>> StandardContextTypeDisplayNames =
            new Lazy<Dictionary<string, string>>(() => StandardContextTypes.StandardContextData.ToDictionary(c => c.Key, c => c.Value.Name));
    }
}
