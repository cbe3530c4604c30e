namespace MultiTermExporter.Database
{
    /// <summary>
    /// The two termbase formats: MultiTerm's Access file (.sdltb) and the SQLite file (.ttb).
    /// </summary>
    public enum DatabaseType
    {
        Access,
        SQLite
    }
}
