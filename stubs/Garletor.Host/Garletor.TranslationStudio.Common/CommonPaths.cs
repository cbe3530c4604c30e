// Stand-in for the studio's common paths: the termbase list lives in the user's data folder (VersionedPaths), new
// termbases go to the user's documents; the file dialog is the WinForms one.
using System;
using System.IO;
using System.Windows.Forms;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.Common
{
    public static class CommonPaths
    {
        public static string TermbasesRepositoryPath => Path.Combine(VersionedPaths.UserAppDataPath, "TermbaseRepository.xml");

        public static string DefaultTermbasesLocation =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Studio", "Termbases");

        /// <summary>Asks for a termbase file; null when cancelled.</summary>
        public static string OpenWpfTermbase(string title, string filter, string initialDirectory)
        {
            using (var dialog = new OpenFileDialog { Title = title, Filter = filter, InitialDirectory = initialDirectory, CheckFileExists = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
