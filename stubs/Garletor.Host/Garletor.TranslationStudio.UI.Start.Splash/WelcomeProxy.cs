// Stand-in for the studio's welcome page proxy.
using System.Collections.Generic;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    public class WelcomeProxy : IWelcomeProxy
    {
        public IList<string> Files { get; } = new List<string>();

        public void AddExistingFile(string path) => Files.Add(path);
    }
}
