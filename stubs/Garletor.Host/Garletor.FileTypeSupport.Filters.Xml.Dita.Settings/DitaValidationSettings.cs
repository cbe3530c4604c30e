// Stand-in for the DITA file type's validation settings: the generic ones.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Settings
{
    public class DitaValidationSettings : ValidationSettings
    {
    }
}
