/*
 * Declares a disposable bundle of the services a batch task command needs: the editor service,
 * task template, studio window, command helper, wizard data provider and wizard factory.
 */
using System;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.Desktop.Platform;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    public interface IBatchTaskCommandDependenciesProvider : IDisposable
    {
        IEditorService EditorService { get; }
        ITaskTemplate TaskTemplate { get; }
        IStudioWindow StudioWindow { get; }
        IBatchTaskCommandHelper BatchTaskCommandHelper { get; }
        IBatchProcessingWizardDataProvider CommandDataProvider { get; }
        IBatchProcessingWizardFactory BatchProcessingWizardFactory { get; }
    }
}
