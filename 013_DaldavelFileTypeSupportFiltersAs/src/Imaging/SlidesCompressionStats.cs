/*
 * Compresses the images inside a zip-based document, such as a .pptx, in place with SkiaSharp and
 * reports the size savings. CompressArchive extracts the archive to a temporary folder and uses
 * FindMediaFolder to locate a folder holding images. It re-encodes each image there on parallel
 * threads with CompressImage, then zips the folder to a second temporary path and moves that over
 * the input file. Per-image results are summed into CompressionStats only after the parallel loop,
 * on a single thread. The finally block removes both temporary paths.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using SkiaSharp;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging
{
    public static class ArchiveCompressor
    {
        private static readonly HashSet<string> _validImageExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".png", ".jpg", ".jpeg", ".jpe", ".jfif", ".bmp", ".dib", ".gif", ".webp"
        };

        /// <summary>
        /// Order matters: every folder named media is tried before any folder named Pictures.
        /// </summary>
        private static readonly string[] _imageFolderNames = new[] { "media", "Pictures" };

        /// <summary>
        /// Returns null when no image folder is found. When any step throws, it returns stats with
        /// ExceptionMessage set, and otherwise full stats. The input file is deleted only after the
        /// rebuilt archive has been written.
        /// </summary>
        public static CompressionStats? CompressArchive(string inputArchivePath, int imageQuality)
        {
            // The first entry is the extraction folder and the second the rebuilt archive path,
            // carrying the input's extension. The dot from GetRandomFileName is removed so the
            // random part adds no extension.
            var tempDirs = new[]
            {
                Path.Combine(Path.GetTempPath(), Path.GetRandomFileName().Replace(".", "")),
                Path.Combine(Path.GetTempPath(), 
                    Path.GetRandomFileName().Replace(".", "") + Path.GetExtension(inputArchivePath))
            };

            var stats = new CompressionStats();

            try
            {
                // Extract and find media folder
                ZipFile.ExtractToDirectory(inputArchivePath, tempDirs[0]);
                var mediaFolder = FindMediaFolder(tempDirs[0]);
                // FindMediaFolder can return null, for which Directory.Exists returns false, so
                // this also covers the no-folder case; the finally block still runs.
                if (!Directory.Exists(mediaFolder)) return null;

                stats.OriginalArchiveSize = new FileInfo(inputArchivePath).Length;

                // Process images in parallel
                var imageFiles = Directory.GetFiles(mediaFolder)
                    .Where(IsImageFile)
                    .ToList();

                if (imageFiles.Any())
                {
                    var results = new ConcurrentBag<CompressionResult>();
                    // Each iteration works on its own file. ConcurrentBag collects the results
                    // because they are added from several threads at once.
                    Parallel.ForEach(imageFiles, imagePath =>
                    {
                        var result = CompressImage(imagePath, imageQuality);
                        results.Add(result);
                    });

                    // Aggregate results
                    foreach (var result in results)
                    {
                        stats.AddImageResult(result);
                    }

                    // Repack archive
                    ZipFile.CreateFromDirectory(tempDirs[0], tempDirs[1]);
                    File.Delete(inputArchivePath);
                    File.Move(tempDirs[1], inputArchivePath);

                    stats.FinalArchiveSize = new FileInfo(inputArchivePath).Length;
                    return stats;
                }

                // Reached when the folder lists no image files. The catch turns this into
                // ExceptionMessage, and the input archive is left untouched.
                throw new Exception("No images found");
            }
            catch (Exception ex)
            {
                stats.ExceptionMessage = ex.Message;
                return stats;
            }
            finally
            {
                CleanupFolders(tempDirs);
            }
        }

        /// <summary>
        /// Searches below rootDir, never rootDir itself, and looks only at each folder's direct
        /// files. For example, a .pptx extracted to root yields root/ppt/media if it holds a .png,
        /// before any other folder is checked. The fallback pass skips folders with the preferred
        /// names because they were already checked.
        /// </summary>
        public static string? FindMediaFolder(string rootDir)
        {
            if (string.IsNullOrEmpty(rootDir) || !Directory.Exists(rootDir))
                return null;

            // Check common folder names with image content
            foreach (var folderName in _imageFolderNames)
            {
                var matchedDirs = Directory.GetDirectories(rootDir, folderName, SearchOption.AllDirectories);
                foreach (var dir in matchedDirs)
                {
                    if (ContainsImageFiles(dir)) return dir;
                }
            }

            // Fallback: Check all folders for image content
            foreach (var dir in Directory.GetDirectories(rootDir, "*", SearchOption.AllDirectories))
            {
                var folderName = Path.GetFileName(dir);
                if (!_imageFolderNames.Any(name => name.Equals(folderName, StringComparison.OrdinalIgnoreCase)))
                {
                    if (ContainsImageFiles(dir)) return dir;
                }
            }

            return null;
        }

        /// <summary>
        /// An unreadable folder counts as holding no images instead of stopping the search.
        /// </summary>
        private static bool ContainsImageFiles(string directoryPath)
        {
            try
            {
                return Directory.EnumerateFiles(directoryPath).Any(IsImageFile);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Either path may be a folder, a file or absent, so both kinds are checked. Errors are
        /// swallowed so that cleanup never replaces the method's result.
        /// </summary>
        private static void CleanupFolders(string[] paths)
        {
            foreach (var path in paths)
            {
                try
                {
                    if (Directory.Exists(path)) Directory.Delete(path, true);
                    else if (File.Exists(path)) File.Delete(path);
                }
                catch { /* Ignore cleanup errors */ }
            }
        }

        /// <summary>
        /// Maps every extension in _validImageExtensions to a Skia format; any other extension
        /// gives null, which is reported as Unknown format.
        /// </summary>
        private static SKEncodedImageFormat? DetectImageFormat(string filePath)
        {
            var extension = Path.GetExtension(filePath).ToLowerInvariant();
            return extension switch
            {
                ".jpg" or ".jpe" or ".jpeg" or ".jfif" => SKEncodedImageFormat.Jpeg,
                ".png" => SKEncodedImageFormat.Png,
                ".webp" => SKEncodedImageFormat.Webp,
                ".bmp" or ".dib" => SKEncodedImageFormat.Bmp,
                ".gif" => SKEncodedImageFormat.Gif,
                _ => null
            };
        }

        /// <summary>
        /// The catch and "Already optimized" paths set CompressedSize to OriginalSize, giving a 0%
        /// reduction. The two early returns leave CompressedSize at 0.
        /// </summary>
        private static CompressionResult CompressImage(string imagePath, int quality)
        {
            var result = new CompressionResult
            {
                FileName = Path.GetFileName(imagePath),
                OriginalSize = new FileInfo(imagePath).Length
            };

            try
            {
                var imageFormat = DetectImageFormat(imagePath);
                if (imageFormat == null)
                {
                    result.Success = false;
                    result.Message = $"{result.FileName}: Unknown format";
                    return result;
                }

                using (var bitmap = SKBitmap.Decode(imagePath))
                {
                    if (bitmap == null)
                    {
                        result.Success = false;
                        result.Message = $"{result.FileName}: Cannot decode";
                        return result;
                    }

                    // The re-encoded bytes go to a sibling .tmp file first, so the original stays
                    // intact until the result is known to be smaller.
                    var tempPath = imagePath + ".tmp";
                    using (var image = SKImage.FromBitmap(bitmap))
                    {
                        // Opaque PNGs and BMP or GIF files are re-encoded as JPEG data but keep
                        // their original file name. Translucent PNGs stay PNG at quality
                        // max(quality - 20, 40), so 50 gives 40 and 80 gives 60.
                        using var encoded = imageFormat switch
                        {
                            SKEncodedImageFormat.Jpeg => image.Encode(SKEncodedImageFormat.Jpeg, quality),
                            SKEncodedImageFormat.Png when !bitmap.Info.IsOpaque =>
                                image.Encode(SKEncodedImageFormat.Png, Math.Max(quality - 20, 40)),
                            SKEncodedImageFormat.Png => image.Encode(SKEncodedImageFormat.Jpeg, quality),
                            SKEncodedImageFormat.Webp => image.Encode(SKEncodedImageFormat.Webp, quality),
                            _ => image.Encode(SKEncodedImageFormat.Jpeg, quality)
                        };

                        using (var stream = File.OpenWrite(tempPath))
                        {
                            encoded.SaveTo(stream);
                        }
                    }

                    var compressedSize = new FileInfo(tempPath).Length;
                    // Only a strictly smaller result replaces the original; an equal size counts
                    // as already optimized.
                    if (compressedSize < result.OriginalSize)
                    {
                        File.Delete(imagePath);
                        File.Move(tempPath, imagePath);

                        result.CompressedSize = compressedSize;
                        result.Success = true;
                        result.Message = $"{result.ReductionPercent:F1}% reduction";
                    }
                    else
                    {
                        File.Delete(tempPath);
                        result.CompressedSize = result.OriginalSize;
                        result.Success = false;
                        result.Message = "Already optimized";
                    }
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = ex.Message;
                result.CompressedSize = result.OriginalSize;
            }

            return result;
        }

        private static bool IsImageFile(string filePath)
        {
            var extension = Path.GetExtension(filePath).ToLowerInvariant();
            return _validImageExtensions.Contains(extension);
        }
    }

    /// <summary>
    /// Detailed statistics about image compression
    /// </summary>
    public class CompressionResult
    {
        public string FileName { get; set; } = "";
        public long OriginalSize { get; set; }
        public long CompressedSize { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; } = "";

        /// <summary>
        /// Gives 0 when OriginalSize is 0, avoiding a division by zero. For example, 200000 down to
        /// 150000 bytes gives 25.0.
        /// </summary>
        public double ReductionPercent => OriginalSize > 0 
            ? (OriginalSize - CompressedSize) * 100.0 / OriginalSize
            : 0;
    }

    /// <summary>
    /// Overall compression statistics
    /// </summary>
    public class CompressionStats
    {
        public long OriginalArchiveSize { get; set; }
        public long FinalArchiveSize { get; set; }
       
        // Aggregated image stats
        public long ImageOriginalSize { get; set; }
        public long ImageCompressedSize { get; set; }
        public int ImageCount { get; set; }

        /// <summary>
        /// Called one result at a time after the parallel loop; failed results are added too, and
        /// the method does no locking.
        /// </summary>
        public void AddImageResult(CompressionResult result)
        {
            ImageOriginalSize += result.OriginalSize;
            ImageCompressedSize += result.CompressedSize;
            ImageCount++;
        }

        public double ImageReductionPercent => ImageOriginalSize > 0 
            ? (ImageOriginalSize - ImageCompressedSize) * 100.0 / ImageOriginalSize
            : 0;

        /// <summary>
        /// Rounds to one decimal, with halves away from zero, so 3000 down to 2000 bytes gives
        /// 33.3. If an error occurs after OriginalArchiveSize is set, FinalArchiveSize stays 0 and
        /// this reads 100.
        /// </summary>
        public double TotalReductionPercent => OriginalArchiveSize > 0
            ? Math.Round((OriginalArchiveSize - FinalArchiveSize) * 100.0 / OriginalArchiveSize,
                    1, MidpointRounding.AwayFromZero)
            : 0;
        
        /// <summary>
        /// Null unless CompressArchive caught an exception.
        /// </summary>
        public string ExceptionMessage { get; internal set; }
    }

    public class CompressionOptions
    {
        public int ImageQuality { get; set; } = 50;
    }
}
