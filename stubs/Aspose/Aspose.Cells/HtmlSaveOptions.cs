// Stand-in for the Aspose.Cells HTML save options that 013 sets.
namespace Aspose.Cells
{
    public class HtmlSaveOptions
    {
        public bool ExportImagesAsBase64 { get; set; }
        public bool ExportSingleTab { get; set; }
        public bool IsExportComments { get; set; }
        public bool ExportHiddenWorksheet { get; set; }
        public HtmlHiddenRowDisplayType HiddenRowDisplayType { get; set; }
        public HtmlHiddenColDisplayType HiddenColDisplayType { get; set; }
        public bool ExportGridLines { get; set; }
        public bool CreateDirectory { get; set; }
    }
}
