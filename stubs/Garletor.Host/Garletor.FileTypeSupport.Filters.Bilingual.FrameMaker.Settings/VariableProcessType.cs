// Stand-in for the bilingual FrameMaker filter's choice of the variable values to process (in the order of the
// page's list).
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
    public enum VariableProcessType
    {
        Source,
        Target
    }
}
