// Stand-in for the common library's outcome kinds of a task or step.
namespace Drarovex.Common
{
    public enum TaskResultTypes
    {
        None,
        Succeeded,
        Ok,
        Cancelled,
        Skipped,
        Ignorable,
        Error
    }
}
