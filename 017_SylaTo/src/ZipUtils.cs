/*
 * Unpacks and builds ZIP archives on disk with SharpZipLib. ExtractZip creates a fresh folder
 * under the TEMP variable, and UnZip writes each archived file there, keeping the entry's
 * timestamp; deleteZip later removes that folder recursively. CompressAtTemp walks the source tree
 * and writes the archive to a GUID-named temp file through the recursive Zip overloads. It then
 * replaces the target file with a copy of that temp file.
 */
#region

using System;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

#endregion

namespace SylaTo
{
    public class ZipUtils
    {
        /// <summary>
        /// Returns how many file entries were written; directory entries are skipped and not
        /// counted.
        /// </summary>
        private static int UnZip(string zipfile, string targetDir)
        {
            var s = new ZipFile(File.OpenRead(zipfile));

            var fileCount = 0;

            var baseDir = Path.GetFullPath(targetDir);
            // The trailing separator stops a sibling such as C:\out2\x from passing the StartsWith
            // check for C:\out.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;

            foreach (ZipEntry entry in s)
            {
                if (entry.IsDirectory) continue;
                // GetFullPath collapses segments such as ".." so the check below sees the real
                // destination: an entry named ..\evil.txt under C:\out resolves to C:\evil.txt and
                // is rejected.
                var path = Path.GetFullPath(Path.Combine(baseDir, entry.Name));
                if (!path.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    // The archive is closed before throwing so its file handle is released.
                    s.Close();
                    throw new InvalidDataException(string.Format("Entry '{0}' lies outside the target directory.", entry.Name));
                }
                // Parent folders are created from the file's own path, so archives without
                // explicit directory entries still extract.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var bufferSize = 2048;

                var fs = File.Create(path, bufferSize);
                var buffer = new byte[bufferSize];
                var stream = s.GetInputStream(entry);
                while (true)
                {
                    // bufferSize is reused here to hold the byte count of each read; a count of
                    // zero or less ends the copy.
                    bufferSize = stream.Read(buffer, 0, buffer.Length);
                    if (bufferSize <= 0) break;
                    fs.Write(buffer, 0, bufferSize);
                }
                fs.Close();
                // Timestamps are set only after the stream is closed, so closing the stream cannot
                // change them afterwards.
                File.SetCreationTime(path, entry.DateTime);
                File.SetLastWriteTime(path, entry.DateTime);

                fileCount++;
            }
            s.Close();

            return fileCount;
        }

        public static string ExtractZip(string filePath)
        {
            var now = DateTime.Now;
            // The folder is named by the current tick count under the TEMP variable, for example
            // TEMP\<ticks>.
            var destinationDir = GetEnvTempDir() + @"\" + now.Ticks;
            try
            {
                Directory.CreateDirectory(destinationDir);
            }
            catch (Exception)
            {
                throw;
            }

            // UnZip throws if any entry would land outside the new folder; files written before
            // that point stay there.
            UnZip(filePath, destinationDir);

            return destinationDir;
        }

        [Obsolete("Use static ExtractZip(string filePath) instead.")]
        public string Extract(string filePath)
        {
            return ExtractZip(filePath);
        }

        private int Zip(string dir, string zipFile)
        {
            var s = new ZipOutputStream(File.Create(zipFile));
            // Level 9 is SharpZipLib's highest compression setting.
            s.SetLevel(9);
            EnsureBackwardsCompatibility(s);

            var count = Zip(s, dir, "");
            // Finish writes the archive's central directory; it must come before Close.
            s.Finish();
            s.Close();

            return count;
        }

        private static void EnsureBackwardsCompatibility(ZipOutputStream s)
        {
            // Zip64 extensions are turned off, so the archive uses only the classic ZIP format.
            s.UseZip64 = UseZip64.Off;
        }

        /// <summary>
        /// path is the folder prefix inside the archive: the root call passes "", so top-level
        /// files keep bare names, and a file in sub\deep is stored as sub\deep\name.
        /// </summary>
        private static int Zip(ZipOutputStream s, string dir, string path)
        {
            var fileCount = 0;
            // zip the files in the directory
            var curFiles = Directory.GetFiles(dir);
            foreach (var fileName in curFiles)
            {
                // open the current file
                var fs = File.OpenRead(fileName);

                // report on the add
                Console.WriteLine(string.Format("Adding {0}", fileName));

                // create a buffer the size of the file and read the entire file into the buffer
                var buffer = new byte[fs.Length];
                // The whole file is read with one Read call into a buffer the size of the file, so
                // memory use grows with the largest file.
                fs.Read(buffer, 0, buffer.Length);
                fs.Close();

                // create a zip entry using the path in the zip for the filename and read the file in
                var name = Path.Combine(path, Path.GetFileName(fileName));
                var entry = new ZipEntry(name);

                // set the date and time of the entry
                entry.DateTime = File.GetLastWriteTime(fileName);

                // write the entry to the output stream
                s.PutNextEntry(entry);

                // write the file
                s.Write(buffer, 0, buffer.Length);
            }
            // add the number of files zipped
            fileCount += curFiles.Length;

            // zip any contained directories in the current 
            var subdirs = Directory.GetDirectories(dir);
            foreach (var subdir in subdirs)
            {
                var subpath = Path.Combine(path, Path.GetFileName(subdir));
                // The recursion adds each subfolder's own file count to this folder's count.
                fileCount += Zip(s, subdir, subpath);
            }

            return fileCount;
        }

        public string CompressAtTemp(string SourcePath, string TargetPath)
        {
            //Create the ZIP file in the Temp directory 
            var tempZipPath = Path.Combine(Path.GetTempPath(), string.Format("filtersgeneral_{0}.tmp", Guid.NewGuid()));

            // SearchFolder's list is used here only for the null check before zipping.
            var paths = SearchFolder(SourcePath);
            try
            {
                //Make ZIP file in the Temp folder
                if (paths != null)
                    Zip(SourcePath, tempZipPath);
            }
            catch (Exception)
            {
                throw;
            }

            if (File.Exists(TargetPath))
            {
                // Attributes are reset to Normal first so that, for example, a read-only target
                // can be deleted.
                File.SetAttributes(TargetPath, FileAttributes.Normal);
                File.Delete(TargetPath);
            }

            //Copy ZIP file from Temp directory to Target folder
            File.Copy(tempZipPath, TargetPath, true);
            // The temp archive is removed once it has been copied.
            File.Delete(tempZipPath);

            return TargetPath;
        }

        public static void deleteZip(string filePath)
        {
            try
            {
                // A path that does not exist is ignored; an existing one is deleted with all its
                // contents.
                if (Directory.Exists(filePath))
                    Directory.Delete(filePath, true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Obsolete("Use static deleteZip(string filePath) instead.")]
        public void delete(string filePath)
        {
            deleteZip(filePath);
        }


        /// <summary>
        /// Recursive function for search files on the directories and sub-directories
        /// </summary>
        /// <param name="path">Full path</param>
        private ArrayList SearchFolder(string path)
        {
            var files = Directory.GetFiles(path, "*.*");

            var alFiles = new ArrayList();

            if (files != null)
            {
                foreach (var fi in files)
                    alFiles.Add(fi);
            }

            var subDir = Directory.GetDirectories(path);
            if (subDir != null)
            {
                foreach (var di in subDir)
                    if (HasPermissionToProcess(di))
                    {
                        // Only subfolders that pass HasPermissionToProcess are searched; files
                        // directly in path are all listed.
                        var subFolderFiles = SearchFolder(di);
                        alFiles.AddRange(subFolderFiles);
                    }
            }
            return alFiles;
        }

        private static bool HasPermissionToProcess(string strFileName)
        {
            var attrs = File.GetAttributes(strFileName);

            // Any one of these attribute flags makes the entry count as not processable.
            if ((attrs & FileAttributes.Archive) == FileAttributes.Archive
                || (attrs & FileAttributes.Device) == FileAttributes.Device
                || (attrs & FileAttributes.Encrypted) == FileAttributes.Encrypted
                || (attrs & FileAttributes.Hidden) == FileAttributes.Hidden
                || (attrs & FileAttributes.Offline) == FileAttributes.Offline
                || (attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly
                || (attrs & FileAttributes.System) == FileAttributes.System)
                return false;

            return true;
        }


        public static string GetEnvTempDir()
        {
            // GetEnvironmentVariable returns null when TEMP is not set.
            return Environment.GetEnvironmentVariable("TEMP");
        }
    }
}
