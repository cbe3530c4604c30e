// Stand-in for the FrameMaker (MIF) filter's choice of what a reference page contributes.
namespace Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings
{
    public enum ReferencePageType
    {
        Title,
        Pagenumber,
        TitlePagenumber
    }
}
