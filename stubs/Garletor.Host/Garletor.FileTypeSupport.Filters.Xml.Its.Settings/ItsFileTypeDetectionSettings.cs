// Stand-in for the ITS file type's detection settings: the generic ones (ITS documents are detected by their ITS rules).
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Its.Settings
{
    public class ItsFileTypeDetectionSettings : FileTypeDetectionSettings
    {
    }
}
