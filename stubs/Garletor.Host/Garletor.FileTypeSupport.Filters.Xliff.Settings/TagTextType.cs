// Stand-in for the XLIFF filter's choice of the text its inline tags show.
namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    public enum TagTextType
    {
        Id,
        Equitext,
        Textcontent
    }
}
