// Stand-in for the studio platform's folder access: System.IO.Directory.
using System.IO;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.SystemIO
{
    public class SystemDirectory : IDirectory
    {
        public bool Exists(string path) => Directory.Exists(path);

        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public void Delete(string path, bool recursive) => Directory.Delete(path, recursive);

        public string[] GetFiles(string path) => Directory.GetFiles(path);
    }
}
