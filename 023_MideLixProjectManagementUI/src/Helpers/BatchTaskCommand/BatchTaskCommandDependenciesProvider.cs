/*
 * Gathers the six services a batch task command needs into one object. They are received once
 * through the constructor and exposed as get-only properties. Nothing is checked, so null
 * arguments are stored as given. Disposal follows the standard pattern but releases nothing, and
 * the held services are never disposed here.
 */
using System;

using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Interfaces;

using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
  public class BatchTaskCommandDependenciesProvider : IBatchTaskCommandDependenciesProvider, IDisposable
  {
    #region Implementation of IBatchTaskCommandDependenciesProvider

    public IEditorService EditorService { get; }

    public ITaskTemplate TaskTemplate { get; }

    public IStudioWindow StudioWindow { get; }

    public IBatchTaskCommandHelper BatchTaskCommandHelper { get; }

    public IBatchProcessingWizardDataProvider CommandDataProvider { get; }

    public IBatchProcessingWizardFactory BatchProcessingWizardFactory { get; }

    public BatchTaskCommandDependenciesProvider(
      IEditorService editorService,
      ITaskTemplate taskTemplate,
      IStudioWindow studioWindow,
      IBatchTaskCommandHelper batchTaskCommandHelper,
      IBatchProcessingWizardDataProvider batchProcessingWizardDataProvider,
      IBatchProcessingWizardFactory batchProcessingWizardFactory)
    {
      EditorService = editorService;
      TaskTemplate = taskTemplate;
      StudioWindow = studioWindow;
      BatchTaskCommandHelper = batchTaskCommandHelper;
      BatchProcessingWizardFactory = batchProcessingWizardFactory;
      // The batchProcessingWizardDataProvider argument is exposed under the name
      // CommandDataProvider.
      CommandDataProvider = batchProcessingWizardDataProvider;
    }

    #region Implementation of IDisposable

    public void Dispose()
    {
      Dispose(true);
      // Stops any finalizer in a derived class from running after explicit disposal.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Empty hook that subclasses override to free their own resources; disposing is true when
    /// reached from Dispose().
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
    }

    #endregion

    #endregion
  }
}
