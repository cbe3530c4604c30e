/*
 * Dispatches on the first argument and reports through exit codes. It returns 0 after compress,
 * whatever its outcome, or after a successful convert. It returns 1 when convert throws, and 2 for
 * any other argument shape, with the usage text written to standard error.
 */
using System;
using System.IO;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Cells;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Slides;

// "compress": compresses the images of a zip-based office file with 013's ArchiveCompressor and prints the stats.
// "convert": renders a workbook or presentation to HTML with 013's converters (refused here: no Aspose licence).
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length >= 2 && args[0] == "compress")
        {
            // The optional third argument is the quality, read with int.Parse, so a non-number
            // throws; with only two arguments 50 is used.
            var stats = ArchiveCompressor.CompressArchive(args[1], args.Length > 2 ? int.Parse(args[2]) : 50);
            // Null is reported as no image folder, and a set ExceptionMessage as a failure, yet
            // both still end in exit code 0 below.
            if (stats == null)
                Console.WriteLine("no image folder found");
            else if (stats.ExceptionMessage != null)
                Console.WriteLine("failed: " + stats.ExceptionMessage);
            else
                Console.WriteLine($"{stats.ImageCount} images: {stats.ImageOriginalSize} -> {stats.ImageCompressedSize} bytes ({stats.ImageReductionPercent:F1}%); " +
                    $"archive: {stats.OriginalArchiveSize} -> {stats.FinalArchiveSize} bytes ({stats.TotalReductionPercent}%)");
            return 0;
        }

        if (args.Length == 3 && args[0] == "convert")
        {
            try
            {
                var extension = Path.GetExtension(args[1]).ToLowerInvariant();
                // Extensions starting with .xls (such as .xls or .xlsx) or equal to .ods go to the
                // workbook converter; any other extension is handed to the presentation converter.
                if (extension.StartsWith(".xls") || extension == ".ods")
                    CellsToHtmlConverter.Convert(args[1], args[2], false);
                else
                    SlidesToHtmlConverter.ConvertToSvg(args[1], Path.Combine(args[2], "preview.html"), out _);
                Console.WriteLine("written to " + args[2]);
                return 0;
            }
            catch (Exception e)
            {
                for (Console.Write("refused (no Aspose licence):"); e != null; e = e.InnerException)
                    Console.Write($" {e.GetType().Name}: {e.Message}");
                Console.WriteLine();
                return 1;
            }
        }

        Console.Error.WriteLine("usage: AsposePreview compress <archive> [quality] | convert <workbook|presentation> <target folder>");
        return 2;
    }
}
