// Stand-in for the studio platform's conversion of a formatting group to its stored form and back
// (formatting name to value).
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting
{
    public static class FormattingInflator
    {
        public static FormattingGroupSettings DeflateFormatting(FormattingGroup formattingGroup)
        {
            var settings = new FormattingGroupSettings();
            foreach (var item in formattingGroup)
            {
                settings.FormattingItems[item.FormattingName] = item.StringValue;
            }
            return settings;
        }

        public static IDictionary<string, string> InflateFormattingToDictionary(FormattingGroupSettings formattingGroupSettings) =>
            formattingGroupSettings == null ? new Dictionary<string, string>() : new Dictionary<string, string>(formattingGroupSettings.FormattingItems);
    }
}
