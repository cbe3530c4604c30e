// Stand-in for the studio platform's file system wrapper over System.IO.File.
using System;
using System.IO;
using System.Security.Principal;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
    public class FileWrapper : IFile
    {
        public bool Exists(string path) => File.Exists(path);

        public void Delete(string path) => File.Delete(path);

        public void Copy(string sourcePath, string targetPath) => File.Copy(sourcePath, targetPath, true);

        public void WriteAllBytes(string path, byte[] bytes) => File.WriteAllBytes(path, bytes);

        public void Move(string sourceFileName, string destFileName) => File.Move(sourceFileName, destFileName);

        public string ReadAllText(string path) => File.ReadAllText(path);

        public IFileInfo FileInfo(string path) => new SystemFileInfo(new FileInfo(path));

        /// <summary>The file's owner where the file system tells it (not under Mono: empty there).</summary>
        public string GetOwner(string path)
        {
            try
            {
                return new FileInfo(path).GetAccessControl().GetOwner(typeof(NTAccount)).ToString();
            }
            catch (Exception e) when (e is PlatformNotSupportedException || e is NotImplementedException || e is IdentityNotMappedException)
            {
                return string.Empty;
            }
        }

        private class SystemFileInfo : IFileInfo
        {
            private readonly FileInfo _info;

            public SystemFileInfo(FileInfo info)
            {
                _info = info;
            }

            public bool Exists => _info.Exists;

            public long Length => _info.Length;

            public DateTime CreationDate => _info.CreationTime;
        }
    }
}
