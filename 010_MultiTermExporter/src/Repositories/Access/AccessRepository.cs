using MultiTermExporter.Database;

namespace MultiTermExporter.Repositories.Access
{
    /// <summary>
    /// A table of the Access (.sdltb) termbase.
    /// </summary>
    public class AccessRepository<T> : TermbaseRepository<T> where T : class
    {
        public AccessRepository(IFileBasedTermbaseContextBase context) : base(context)
        {
        }
    }
}
