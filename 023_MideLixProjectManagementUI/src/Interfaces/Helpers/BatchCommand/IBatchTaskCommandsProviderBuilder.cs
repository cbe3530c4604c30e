/*
 * Declares a builder whose single method creates the batch task commands provider.
 */
namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    public interface IBatchTaskCommandsProviderBuilder
    {
        IBatchTasksCommandsProvider BuildProvider();
    }
}
