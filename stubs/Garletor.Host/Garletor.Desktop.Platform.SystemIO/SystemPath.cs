// Stand-in for the studio platform's path access: System.IO.Path.
using System.IO;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.SystemIO
{
    public class SystemPath : IPath
    {
        public string GetDirectoryName(string path) => Path.GetDirectoryName(path);

        public string GetFileName(string path) => Path.GetFileName(path);

        public string GetFileNameWithoutExtension(string path) => Path.GetFileNameWithoutExtension(path);

        public string GetExtension(string path) => Path.GetExtension(path);

        public string Combine(string path1, string path2) => Path.Combine(path1, path2);
    }
}
