// Stand-in for the XML filter's file system service over the local file system.
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
    public class FileSystemService : IFileSystemService
    {
        public bool FileExists(string path) => File.Exists(path);

        public Stream OpenRead(string path) => File.OpenRead(path);
    }
}
