// Stand-in for the studio platform's process starter (browser and file openers).
namespace Garletor.Desktop.Platform.Services
{
    public interface IProcessStarter
    {
        void StartBrowser(string url);

        void OpenFile(string path);
    }
}
