// Stand-in for the XML filter's file system service, as the rule import reads its files.
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
    public interface IFileSystemService
    {
        bool FileExists(string path);

        Stream OpenRead(string path);
    }
}
