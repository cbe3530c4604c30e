// Stand-in for the studio platform's file system wrapper (files).
namespace Garletor.Platform.Interfaces.SystemIO
{
    public interface IFile
    {
        bool Exists(string path);

        void Delete(string path);

        void Copy(string sourcePath, string targetPath);

        void WriteAllBytes(string path, byte[] bytes);
    }
}
