// Stand-in for the HTML filter's advanced entity settings: whether entities in attribute values are converted too,
// and whether the writer writes characters the target encoding lacks as entities.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Entity
{
    public class AdvancedHtmlEntitySettings : FileTypeSettingsBase
    {
        public bool ConvertEntitiesInAttributes { get; set; } = true;

        public bool WriteUnencodableCharactersAsEntities { get; set; } = true;
    }
}
