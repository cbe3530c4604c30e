// Stand-in for the studio's file termbase: how many concepts an import added and how many it could not.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces
{
    public class ImportConceptsResult
    {
        public int ImportedConcepts { get; set; }

        public int FailedConcepts { get; set; }
    }
}
