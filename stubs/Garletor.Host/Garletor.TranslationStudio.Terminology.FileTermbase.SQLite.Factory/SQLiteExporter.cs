// Stand-in for the studio's file termbase: exports the concepts as MTF XML to <termbase>.xml beside the termbase,
// and their multimedia (mtBlobs) to the folder media_<termbase> beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.TermbaseViewer;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory
{
    public class SQLiteExporter : ISQLiteExporter
    {
        private readonly ITermbaseViewerTerminologyProvider _provider;

        public SQLiteExporter(ITermbaseViewerTerminologyProvider provider)
        {
            _provider = provider;
        }

        public void ExportConcepts(List<int> conceptIds, Func<bool> isCancellationRequested = null)
        {
            var opened = !_provider.IsInitialized;
            if (opened)
            {
                _provider.Initialize();
            }
            try
            {
                var termbase = (SQLFileBasedTermbase)_provider.GetSQLFileBasedTermbase();
                var folder = Path.GetDirectoryName(Path.GetFullPath(termbase.FilePath));
                var name = Path.GetFileNameWithoutExtension(termbase.FilePath);
                var mediaFolder = Path.Combine(folder, "media_" + name);
                using (var writer = XmlWriter.Create(Path.Combine(folder, name + ".xml"), new XmlWriterSettings { Indent = true }))
                {
                    writer.WriteStartElement("mtf");
                    foreach (var conceptId in conceptIds)
                    {
                        if (isCancellationRequested?.Invoke() == true)
                        {
                            break;
                        }
                        if (termbase.Scalar("SELECT Text FROM mtConcepts WHERE ConceptId = @p0", conceptId) is string text)
                        {
                            ConceptXml.ToMtf(System.Xml.Linq.XElement.Parse(text)).WriteTo(writer);
                        }
                        foreach (var blob in termbase.Query("SELECT ObjectId, Name, Blob FROM mtBlobs WHERE ConceptId = @p0", conceptId))
                        {
                            Directory.CreateDirectory(mediaFolder);
                            File.WriteAllBytes(Path.Combine(mediaFolder, Path.GetFileName(blob[1] as string ?? blob[0] + ".bin")), blob[2] as byte[] ?? new byte[0]);
                        }
                    }
                    writer.WriteEndElement();
                }
            }
            finally
            {
                if (opened)
                {
                    _provider.Dispose();
                }
            }
        }
    }
}
