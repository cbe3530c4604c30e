/*
 * Reads how many entries a file-based termbase holds and the IDs of its concepts, for the export
 * job to report and export. It checks that the file exists, opens it through the injected SQLite
 * termbase, fetches the entry count, then parses the concept ID XML into a list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.Terminology.Common.XmlProcessor;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using IFile = Garletor.Platform.Interfaces.SystemIO.IFile;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
    internal class TermbaseConceptsReader : ITermbaseConceptsReader
    {
        private readonly ISQLFileBasedTermbase _sQLFileBasedTermbase;
        private readonly IFile _file;

        public TermbaseConceptsReader(ISQLFileBasedTermbase sQLFileBasedTermbase, IFile file)
        {
            _sQLFileBasedTermbase = sQLFileBasedTermbase;
            _file = file;
        }

        public (int, List<int>) ReadConcepts(string termbaseFilePath)
        {
            try
            {
                if (!_file.Exists(termbaseFilePath))
                {
                    throw new System.IO.FileNotFoundException(string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobRequest_TermbaseFileNotFound, termbaseFilePath));
                }

                // Open reports failure through its return value, which is turned into an exception
                // carrying the path.
                var opened = _sQLFileBasedTermbase.Open(termbaseFilePath);
                if (!opened)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobRequest_FailedToOpenTermbase, termbaseFilePath));
                }

                var termEntriesCount = _sQLFileBasedTermbase.GetEntriesCount();
                if (termEntriesCount == 0)
                {
                    // An empty termbase returns zero with an empty list without asking for ID XML.
                    return (0, new List<int>());
                }

                var conceptIds = new List<int>();
                // Passes 0 and the entry count in one request; EntryXmlProcessor extracts the IDs
                // from the returned XML.
                var conceptIdsXmlDocument = _sQLFileBasedTermbase.GetConceptIDsXml(0, termEntriesCount);
                conceptIds.AddRange(EntryXmlProcessor.GetEntryIDs(conceptIdsXmlDocument));

                return (termEntriesCount, conceptIds);
            }
            finally
            {
                // Close runs on every path, including empty results and thrown exceptions.
                _sQLFileBasedTermbase.Close();
            }
        }
    }
}
