// Stand-in for the studio's file termbase engine: one .ttb (SQLite) termbase, opened or created by path.
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces
{
    public interface ISQLFileBasedTermbase
    {
        string FilePath { get; }

        string TbName { get; }

        /// <summary>The termbase definition as XML (see TermbaseDefinitionHelper).</summary>
        string TbDefinition { get; }

        /// <summary>Creates the termbase file of the definition and leaves it open; false when the file exists.</summary>
        bool Create(TermbaseDefinitionEditor definitionEditor);

        /// <summary>False when the file is missing or is not a termbase.</summary>
        bool Open(string filePath);

        void Close();

        int GetEntriesCount();

        int GetTermsCount();

        /// <summary>The ids of count concepts from the start-th on, as &lt;entries&gt;&lt;entry id="n"/&gt;...&lt;/entries&gt;.</summary>
        string GetConceptIDsXml(int start, int count);

        string GetTermbaseDescription();

        string GetTermbaseCopyright();

        void UpdateTermbaseMetadata(string name, string description, string copyright);

        List<MtCatalog> GetLayouts();

        List<MtCatalog> GetFilters();

        List<MtCatalog> GetInputModels();

        List<MtCatalog> GetImportDefinitions();

        List<MtCatalog> GetExportDefinitions();

        void RemoveCatalog(int objectId);

        Task SaveNewLanguagesAsync(List<TermbaseLanguage> languages);

        Task SaveNewFieldsAsync(List<DescriptiveField> fields);

        Task SaveEntryStructureAsync(Node entryStructure);
    }
}
