// Stand-in for the MadCap Flare file type's validation settings: the generic ones.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.MadCap.Settings
{
    public class MadCapValidationSettings : ValidationSettings
    {
    }
}
