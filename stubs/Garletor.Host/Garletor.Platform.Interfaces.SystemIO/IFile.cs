// Stand-in for the studio platform's file system access: files.
namespace Garletor.Platform.Interfaces.SystemIO
{
    public interface IFile
    {
        bool Exists(string path);

        void Delete(string path);

        void Copy(string sourcePath, string targetPath);

        void WriteAllBytes(string path, byte[] bytes);

        void Move(string sourceFileName, string destFileName);

        string ReadAllText(string path);

        IFileInfo FileInfo(string path);

        string GetOwner(string path);
    }
}
