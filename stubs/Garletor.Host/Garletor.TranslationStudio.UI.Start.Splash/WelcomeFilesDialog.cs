// Stand-in for the studio's dialog that starts work on loose files. A plain stand-in: it names the files it was given.
using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    public class WelcomeFilesDialog
    {
        public IWelcomeProxy Proxy { get; set; }

        public DialogResult ShowDialog()
        {
            Console.WriteLine("Welcome files dialog: " + string.Join(", ", Proxy.Files));
            return DialogResult.OK;
        }
    }
}
