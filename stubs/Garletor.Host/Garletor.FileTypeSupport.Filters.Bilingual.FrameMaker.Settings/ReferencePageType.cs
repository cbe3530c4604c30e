// Stand-in for the bilingual FrameMaker filter's choice of what a reference page contributes (in the order of the
// page's list).
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
    public enum ReferencePageType
    {
        Title,
        Pagenumber,
        TitlePagenumber
    }
}
