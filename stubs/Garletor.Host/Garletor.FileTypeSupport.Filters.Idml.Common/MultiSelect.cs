// Stand-in for the IDML filter's none/limited/full choice (hyperlinks, file information).
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    public enum MultiSelect
    {
        None,
        Limited,
        Full
    }
}
