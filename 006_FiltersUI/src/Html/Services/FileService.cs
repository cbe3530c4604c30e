/*
 * Wraps System.IO file and directory calls behind IFileService and IDtdFileService, so callers
 * open, write, copy, delete and inspect files through one object. Most members pass their
 * arguments straight to File, Directory or FileInfo. Two members hold logic: DetectEncoding trusts
 * a usable suggested code page before falling back to detection, and GetPresenceOfBom checks for a
 * UTF-8 byte order mark. No state is shared between calls.
 */
using System;
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter;
using Garletor.FileTypeSupport.Filters.Html.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Filters.UI.Html.Services
{
    internal class FileService : IFileService, IDtdFileService
    {
        public Stream BaseStream { get; private set; }

        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public Stream Open(string path)
        {
            return File.OpenRead(path);
        }

        /// <summary>
        /// Returns the suggested code page with DetectionLevel.Certain whenever that code page is
        /// non-null and exposes a non-null Encoding. Otherwise the file itself is examined by
        /// FileEncoding.Detect.
        /// </summary>
        public Pair<Codepage, DetectionLevel> DetectEncoding(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage)
        {
            string detectedCodepageName;

            Encoding suggestedEncoding = null;

            // Registering the code-pages provider makes legacy code pages resolvable through
            // Encoding on .NET Core and later, before any Encoding is read or detected.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            if (suggestedCodepage != null)
            {
                suggestedEncoding = suggestedCodepage.Encoding;
            }

            if (suggestedEncoding == null)
            {
                return FileEncoding.Detect(nativeFilePath, null, out detectedCodepageName);
            }
            
            return new Pair<Codepage, DetectionLevel>(suggestedCodepage, DetectionLevel.Certain);
        }

        public DateTime GetLastWriteTimeUtc(string nativeFilePath)
        {
            return File.GetLastWriteTimeUtc(nativeFilePath);
        }

        /// <summary>
        /// Passing false for append truncates an existing file instead of adding to it.
        /// </summary>
        public TextWriter Write(string outputFilePath, Encoding encoding)
        {
            return new StreamWriter(outputFilePath, false, encoding);
        }

        public TextWriter Write(Stream subContentStream, Encoding encoding)
        {
            return new StreamWriter(subContentStream, encoding);
        }

        public long GetFileSize(string inputFilePath)
        {
            var fileInfo = new FileInfo(inputFilePath);

            return fileInfo.Length;
        }

        public string[] GetDirectoryFiles(string directoryPath, string searchPattern)
        {
            return Directory.GetFiles(directoryPath, searchPattern);
        }

        public void CopyFileOver(string source, string target)
        {
            File.Copy(source, target, true);
        }

        public void DeleteFile(string filePath)
        {
            File.Delete(filePath);
        }

        public void DeleteDirectory(string directoryPath)
        {
            Directory.Delete(directoryPath, true);
        }

        public Stream WritePreview(string outputFilePath)
        {
            return new FileStream(outputFilePath, FileMode.Create, FileAccess.Write);
        }

        /// <summary>
        /// Returns true only when the first three bytes are EF BB BF, the UTF-8 byte order mark.
        /// For example, a file starting EF BB BF 3C gives true, one starting FF FE gives false, and
        /// a null or empty path gives false without touching the disk.
        /// </summary>
        public bool GetPresenceOfBom(string sourceFilePath)
        {
            if (string.IsNullOrEmpty(sourceFilePath))
            {
                return false;
            }

            var filestream = File.OpenRead(sourceFilePath);

            if (filestream.CanSeek)
            {
                var bom = new byte[4];
                filestream.Read(bom, 0, 4);
                filestream.Flush();
                filestream.Dispose();
                filestream.Close();
                if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
