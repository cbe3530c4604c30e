// Stand-in for the studio platform's process starter: hands the address or file to the system.
using System.Diagnostics;

namespace Garletor.Desktop.Platform.Services
{
    public class ProcessStarter : IProcessStarter
    {
        public void StartBrowser(string url) => Process.Start(url);

        public void OpenFile(string path) => Process.Start(path);
    }
}
