// Stand-in for the studio platform's file system access: path strings.
namespace Garletor.Platform.Interfaces.SystemIO
{
    public interface IPath
    {
        string GetDirectoryName(string path);

        string GetFileName(string path);

        string GetFileNameWithoutExtension(string path);

        string GetExtension(string path);

        string Combine(string path1, string path2);
    }
}
