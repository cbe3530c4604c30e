/*
 * Moves a finished termbase export from where the exporter leaves it to the path the user chose,
 * and returns the final file size in bytes. The exporter's output is expected beside the termbase
 * as <name>.xml, with any multimedia in a sibling media_<name> folder. When the chosen path
 * differs, both the XML and the multimedia are moved. If multimedia exists, the XML is nested in a
 * folder named after the chosen file so that it and its media folder sit together. All file system
 * access goes through the injected IFile, IDirectory and IPath.
 */
using System;
using System.Globalization;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
    internal class ExportFileRelocator : IExportFileRelocator
    {
        private readonly IFile _file;
        private readonly IDirectory _directory;
        private readonly IPath _path;

        public ExportFileRelocator(IFile file, IDirectory directory, IPath path)
        {
            _file = file;
            _directory = directory;
            _path = path;
        }

        public long Relocate(string termbaseFilePath, string outputFilePath)
        {
            // Fails early with one combined message when either path is blank, the termbase file
            // is missing, or the target lacks an .xml extension (compared ignoring case).
            if (!AreValid(termbaseFilePath, outputFilePath))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobRequest_FailedToRelocateExportFile, termbaseFilePath, outputFilePath));
            }

            var termbaseParentDirectory = _path.GetDirectoryName(termbaseFilePath);
            var termbaseFileNameWithoutExtension = _path.GetFileNameWithoutExtension(termbaseFilePath);

            // Example: termbase C:\tb\Med.db gives default export C:\tb\Med.xml and multimedia
            // folder C:\tb\media_Med.
            var defaultExportPath = _path.Combine(termbaseParentDirectory, GetXmlFileName(termbaseFileNameWithoutExtension));
            var defaultExportMultimediaDirectory = _path.Combine(termbaseParentDirectory, GetMultimediaDirectoryName(termbaseFilePath));

            if (!_file.Exists(defaultExportPath))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobRequest_OutputFileNotCreated, defaultExportPath));
            }

            // Handle the moving of the export file 
            if (!string.Equals(defaultExportPath, outputFilePath, StringComparison.OrdinalIgnoreCase))
            {
                // With chosen path D:\out\Gloss.xml and media present, the target becomes
                // D:\out\Gloss\Gloss.xml and the media later goes to D:\out\Gloss\media_Gloss.
                // Without media the target stays D:\out\Gloss.xml. Paths that are equal ignoring
                // case skip all moving.
                if (_directory.Exists(defaultExportMultimediaDirectory))
                {
                    outputFilePath = GetOutputFilePathWithMultimediaStructure(outputFilePath);
                }

                var outputDirectory = _path.GetDirectoryName(outputFilePath);
                if (!_directory.Exists(outputDirectory))
                {
                    _directory.CreateDirectory(outputDirectory);
                }

                // The XML moves first; MoveMultimedia derives its folder from the final
                // outputFilePath, so it must receive the updated value.
                MoveXmlExportFile(outputFilePath, defaultExportPath);
                MoveMultimedia(defaultExportMultimediaDirectory, outputFilePath);
            }

            // outputFilePath gets updated in GetOutputFilePathWithMultimediaStructure so we need to check again
            if (!_file.Exists(outputFilePath))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StringResources.ExportTermsJobRequest_OutputFileNotFound, outputFilePath));
            }

            // The returned length is what ExportTermsJobRequest formats for its completion
            // message.
            var fileInfo = _file.FileInfo(outputFilePath);
            return fileInfo.Length;
        }

        private bool AreValid(string termbaseFilePath, string outputFilePath)
        {
            if (string.IsNullOrWhiteSpace(termbaseFilePath) || string.IsNullOrWhiteSpace(outputFilePath))
            {
                return false;
            }

            if (!_file.Exists(termbaseFilePath))
            {
                return false;
            }
            if (!string.Equals(_path.GetExtension(outputFilePath), ".xml", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        private void MoveXmlExportFile(string outputFilePath, string defaultExportPath)
        {
            // Any earlier export at the target is deleted so the move can take its place.
            if (_file.Exists(outputFilePath))
            {
                _file.Delete(outputFilePath);
            }

            _file.Move(defaultExportPath, outputFilePath);
        }

        private void MoveMultimedia(string defaultExportMultimediaDirectory, string outputFilePath)
        {
            // Only move the multimedia files if the directory exists
            if (_directory.Exists(defaultExportMultimediaDirectory))
            {
                var outputFileDirectory = _path.GetDirectoryName(outputFilePath);
                var outputMultimediaDirectory = _path.Combine(outputFileDirectory, GetMultimediaDirectoryName(outputFilePath));

                // Delete the previous multimedia folder if one exists
                if (_directory.Exists(outputMultimediaDirectory))
                {
                    // A recursive delete clears media from an earlier export so old and new files
                    // never mix.
                    _directory.Delete(outputMultimediaDirectory, true);
                }

                _directory.CreateDirectory(outputMultimediaDirectory);

                // Each file keeps its name in the new folder; the emptied source folder is then
                // removed recursively.
                var multimediaFiles = _directory.GetFiles(defaultExportMultimediaDirectory);

                foreach (var multimediaFile in multimediaFiles)
                {
                    var outputMultimediaLocation = _path.Combine(outputMultimediaDirectory, _path.GetFileName(multimediaFile));
                    _file.Move(multimediaFile, outputMultimediaLocation);
                }

                _directory.Delete(defaultExportMultimediaDirectory, true);
            }
        }

        private string GetMultimediaDirectoryName(string exportFilePath)
        {
            // Uses the name without extension, so Gloss.xml gives media_Gloss.
            return "media_" + _path.GetFileNameWithoutExtension(exportFilePath);
        }

        private string GetOutputFilePathWithMultimediaStructure(string outputFilePath)
        {
            // Wraps the file in a folder of its own name within the original directory, keeping
            // the file name unchanged.
            var fileNameWithoutExtension = _path.GetFileNameWithoutExtension(outputFilePath);
            var newFileDirectory = _path.Combine(_path.GetDirectoryName(outputFilePath), fileNameWithoutExtension);
            return _path.Combine(newFileDirectory, GetXmlFileName(fileNameWithoutExtension));
        }

        private static string GetXmlFileName(string fileName)
        {
            return fileName + ".xml";
        }
    }
}
