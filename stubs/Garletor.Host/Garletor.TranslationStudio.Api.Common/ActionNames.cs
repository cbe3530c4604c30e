// Stand-in for the studio platform's ids of the manager view's commands (also the keys of their icons).
namespace Garletor.TranslationStudio.Api.Common
{
    public enum ActionNames
    {
        NewProject,
        OpenPackage,
        OpenProject,
        Translate,
        Review,
        SignOff,
        ProjectSettings,
        CompleteProject,
        RevertToInProgress,
        OpenProjectFolder,
        CreateProjectTemplate,
        PublishProject,
        UnpublishProject,
        SaveToCloud,
        CreateProjectPackage,
        RemoveProject,
        CreateReturnPackage,
        AddAdditionalGroup,
        AddFiles,
        BatchTasks,
        DisabledBatchTask
    }
}
