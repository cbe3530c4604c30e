// Stand-in for the OpenDocument spreadsheet filter's order of reading the cells.
namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    public enum CellReadingDirections
    {
        TopLeftToBottomRightByRow,
        TopLeftToBottomRightByColumn,
        TopRightToBottomLeftByRow,
        TopRightToBottomLeftByColumn
    }
}
