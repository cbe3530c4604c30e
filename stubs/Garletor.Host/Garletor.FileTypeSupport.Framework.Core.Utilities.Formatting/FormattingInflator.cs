// Stand-in for the studio platform's conversion of a formatting group to its stored form.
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
    }
}
