// Stand-in for the studio platform's file system wrapper over System.IO.
using System.IO;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    public class FileWrapper : IFile
    {
        public bool Exists(string path) => File.Exists(path);

        public void Delete(string path) => File.Delete(path);

        public void Copy(string sourcePath, string targetPath) => File.Copy(sourcePath, targetPath, true);

        public void WriteAllBytes(string path, byte[] bytes) => File.WriteAllBytes(path, bytes);
    }
}
