// Stand-in for the platform's choice of what the writer does with a UTF-8 byte order mark.
namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public enum WriteUtf8BomType
    {
        Preserve,
        AddIfMissing,
        RemoveIfPresent
    }
}
