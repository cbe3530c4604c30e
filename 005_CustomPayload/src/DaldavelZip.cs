/*
 * Unpacks every file entry of a zip archive into an output folder with SharpZipLib, optionally
 * using a password. The two-argument overload passes a null password to the three-argument one.
 * That overload opens the archive and walks its entries, skipping directories and any entry whose
 * resolved path falls outside the folder. For each remaining entry it creates the parent folders
 * and streams the content to disk through a 4 KB buffer.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace CustomPayload
{
	internal class DaldavelZip
	{
		public void ExtractZipFile(string archivePath, string outFolder)
		{
			ExtractZipFile(archivePath, null, outFolder);
		}

		public void ExtractZipFile(string archivePath, string password, string outFolder)
		{
			using (FileStream fs = File.OpenRead(archivePath))
			{
				using (ZipFile zf = new ZipFile(fs))
				{
					if (!string.IsNullOrEmpty(password))
					{
						zf.Password = password;
					}

					// The trailing separator is forced so that a root of "C:\out" does not
					// prefix-match a sibling path such as "C:\outside\x" in the check below.
					string rootPath = Path.GetFullPath(outFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

					foreach (ZipEntry zipEntry in zf)
					{
						if (!zipEntry.IsFile)
						{ continue; }

						string entryFileName = zipEntry.Name;

						var fullZipToPath = Path.Combine(outFolder, entryFileName);

						// skip entries that would be written outside the output folder
						if (!Path.GetFullPath(fullZipToPath).StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
						{ continue; }

						var directoryName = Path.GetDirectoryName(fullZipToPath);

						if (directoryName.Length > 0)
						{
							Directory.CreateDirectory(directoryName);
						}

						var buffer = new byte[4096];
						using (Stream zipStream = zf.GetInputStream(zipEntry))
						{
							using (Stream fileStream = File.Create(fullZipToPath))
							{
								StreamUtils.Copy(zipStream, fileStream, buffer);
							}
						}
					}
				}
			}
		}
	}
}
