// Stand-in for the studio platform's file system access: folders.
namespace Garletor.Platform.Interfaces.SystemIO
{
    public interface IDirectory
    {
        bool Exists(string path);

        void CreateDirectory(string path);

        void Delete(string path, bool recursive);

        string[] GetFiles(string path);
    }
}
