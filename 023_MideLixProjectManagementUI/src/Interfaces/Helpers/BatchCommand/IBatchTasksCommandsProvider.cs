/*
 * Declares a provider that returns the list of batch task file commands for a given project.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    public interface IBatchTasksCommandsProvider
    {
        List<IManagerFileCommand> GetBatchTaskCommands(IProject project);
    }
}
