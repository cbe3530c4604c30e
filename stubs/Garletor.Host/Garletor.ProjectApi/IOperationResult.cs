// Stand-in for the studio platform's result of a project operation.
namespace Garletor.ProjectApi
{
    public interface IOperationResult
    {
        bool IsSuccesful { get; }
    }
}
