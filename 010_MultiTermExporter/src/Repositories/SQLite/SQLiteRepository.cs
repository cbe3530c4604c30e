using MultiTermExporter.Database;

namespace MultiTermExporter.Repositories.SQLite
{
    /// <summary>
    /// A table of the SQLite (.ttb) termbase.
    /// </summary>
    public class SQLiteRepository<T> : TermbaseRepository<T> where T : class
    {
        public SQLiteRepository(IFileBasedTermbaseContextBase context) : base(context)
        {
        }
    }
}
