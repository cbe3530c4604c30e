// Stand-in for the studio's welcome page proxy: the files picked to start a project from.
using System.Collections.Generic;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    public interface IWelcomeProxy
    {
        IList<string> Files { get; }

        void AddExistingFile(string path);
    }
}
