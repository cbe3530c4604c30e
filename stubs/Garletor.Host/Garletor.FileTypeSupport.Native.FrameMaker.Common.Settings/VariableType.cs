// Stand-in for the FrameMaker (MIF) filter's choice of the variable values to process.
namespace Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings
{
    public enum VariableType
    {
        Source,
        Target
    }
}
