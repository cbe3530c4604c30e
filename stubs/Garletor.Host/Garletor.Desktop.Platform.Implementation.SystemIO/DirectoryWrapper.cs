// Stand-in for the studio platform's folder wrapper over System.IO.
using System.IO;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    public class DirectoryWrapper : IDirectory
    {
        public bool Exists(string path) => Directory.Exists(path);

        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public void Delete(string path, bool recursive) => Directory.Delete(path, recursive);

        public string[] GetFiles(string path) => Directory.GetFiles(path);
    }
}
