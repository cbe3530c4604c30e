// Stand-in for the file type support framework's temporary file manager: owns a temporary file and deletes it when disposed.
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Framework
{
    public class TempFileManager : IDisposable
    {
        public TempFileManager(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        public void Dispose()
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }
    }
}
