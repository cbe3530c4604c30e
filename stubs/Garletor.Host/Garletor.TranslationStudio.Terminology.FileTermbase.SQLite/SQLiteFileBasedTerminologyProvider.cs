// Stand-in for the studio's provider of a file termbase (.ttb): a ttb.file URI holds the file's path; Initialize
// opens the termbase, Dispose closes it.
using System;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Garletor.TranslationStudio.Terminology.TermbaseViewer;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite
{
    public class SQLiteFileBasedTerminologyProvider : ITermbaseViewerTerminologyProvider
    {
        public const string Scheme = "ttb.file";
        private readonly SQLFileBasedTermbase _termbase = new SQLFileBasedTermbase();
        private string _name;

        public SQLiteFileBasedTerminologyProvider(Uri uri)
        {
            Uri = uri;
            FilePath = Uri.UnescapeDataString(uri.AbsolutePath.Substring(1));
        }

        public static Uri GetTermbaseUri(string filePath) => new Uri(Scheme + ":///" + Uri.EscapeDataString(filePath));

        public Uri Uri { get; }

        public string FilePath { get; }

        public bool IsInitialized { get; private set; }

        public string Name
        {
            get => _name ?? (IsInitialized ? _termbase.TbName : null);
            set => _name = value;
        }

        public string Description => IsInitialized ? _termbase.GetTermbaseDescription() : string.Empty;

        public Definition Definition => IsInitialized ? new Definition(_termbase.Languages.Select(l => new DefinitionLanguage(l.Name, l.Locale))) : null;

        public void Initialize()
        {
            if (!_termbase.Open(FilePath))
            {
                throw new InvalidOperationException("Not a termbase: " + FilePath);
            }
            IsInitialized = true;
        }

        public ISQLFileBasedTermbase GetSQLFileBasedTermbase() => _termbase;

        public void Dispose()
        {
            _termbase.Close();
            IsInitialized = false;
        }
    }
}
