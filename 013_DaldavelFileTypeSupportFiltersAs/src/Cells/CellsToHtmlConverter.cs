/*
 * Renders a workbook file to preview.html inside targetFolder with Aspose.Cells, after the static
 * constructor has applied the Cells license. Images are inlined as base64. Hidden sheets, rows and
 * columns are dropped, and comments are exported only when showComments is set. If loading or
 * saving throws, the workbook is read again, every worksheet's charts are cleared and the save is
 * retried once; a second failure reaches the caller.
 */
using System;
using Aspose.Cells;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Cells
{
    public static class CellsToHtmlConverter
    {
        static CellsToHtmlConverter()
        {
            CellsLicenser.LoadLicense();
        }

        public static void Convert(string input, string targetFolder, bool showComments)
        {
            var preview = System.IO.Path.Combine(targetFolder, "preview.html");
            var saveOptions = new HtmlSaveOptions()
            {
                ExportImagesAsBase64 = true,
                ExportSingleTab = true,
                IsExportComments = showComments,
                ExportHiddenWorksheet = false,
                HiddenRowDisplayType = HtmlHiddenRowDisplayType.Remove,
                HiddenColDisplayType = HtmlHiddenColDisplayType.Remove,
                ExportGridLines = true,
                CreateDirectory = true,
            };

            try
            {
                using (var wb = new Workbook(input))
                {
                    wb.Save(preview, saveOptions);
                }
            }
            catch
            {
                // The first workbook is either disposed already or was never built, so the retry
                // reads input again.
                using (var wb = new Workbook(input))
                {
                    foreach (var ws in wb.Worksheets)
                    {
                        ws.Charts.Clear();
                    }

                    wb.Save(preview, saveOptions);
                }
            }
        }
    }
}
