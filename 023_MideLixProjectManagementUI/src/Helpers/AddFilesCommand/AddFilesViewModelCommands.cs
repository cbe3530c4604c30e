/*
 * Creates the ten ICommand objects an add-files window binds to. BuildCommands wires each command
 * to the controller, folder service, owner or AddFilesWindow passed in, plus the studio window,
 * message service, event aggregator and file dialog opener injected at construction. Until
 * BuildCommands runs, every command property is null. Each later call replaces all ten, so one
 * instance holds only the commands of the window built last.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Commands;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand;

/// <summary>
/// Excluded from coverage; it only constructs command objects.
/// </summary>
[ExcludeFromCodeCoverage]
public class AddFilesViewModelCommands : IAddFilesViewModelCommands
{
	private readonly IStudioWindow _studioWindow;
	private readonly IMessageService _messageService;
	private readonly IEventAggregator _eventAggregator;
	private readonly IFileDialogOpener _fileDialogOpener;

	public AddFilesViewModelCommands(
		IStudioWindow studioWindow,
		IMessageService messageService,
		IEventAggregator eventAggregator,
		IFileDialogOpener fileDialogOpener)
	{
		_studioWindow = studioWindow;
		_messageService = messageService;
		_eventAggregator = eventAggregator;
		_fileDialogOpener = fileDialogOpener;
	}

	/// <summary>
	/// Must run before the properties are read; owner goes only to the add-existing-files command,
	/// and window only to Apply and Cancel.
	/// </summary>
	public void BuildCommands(IDisposableWin32Window owner, AddFilesWindow window,
		IFileDataController projectFileDataController,
		IProjectFolderService projectFolderService)
	{
		// Fully qualified because the short name would resolve to this file's own AddFilesCommand
		// namespace instead of the command type.
		AddExistingFilesCommand = new Garletor.TranslationStudio.Common.AddFilesControl.Commands.AddFilesCommand(
			projectFileDataController, owner, _fileDialogOpener);

		AddExistingFolderCommand = new AddFolderCommand(
			projectFileDataController, _studioWindow, _messageService);

		// Unlike the other file commands, this one also gets the event aggregator.
		ChangeFileUsageCommand = new ChangeFileUsageCommand(_eventAggregator, projectFileDataController, false);

		CreateNewFolderCommand = new CreateNewFolderCommand(
			projectFileDataController);

		// Folder selection and folder removal go through the folder service rather than the
		// controller.
		ProjectFolderSelectionCommand = new ProjectFolderSelectionCommand(projectFolderService);

		RemoveFilesCommand = new RemoveFilesCommand(projectFileDataController);

		RemoveFolderCommand = new RemoveFolderCommand(projectFolderService);

		WindowLoadedCommand = new WindowLoadedCommand(projectFileDataController);

		// Apply and Cancel act on the window itself, not on the controller.
		ApplyAddFilesCommand = new ApplyAddFilesChangesCommand(window);
		CancelAddFilesCommand = new CancelAddFilesCommand(window);
	}

	/// <summary>
	/// Private setters mean only BuildCommands assigns these ten properties.
	/// </summary>
	public ICommand AddExistingFolderCommand { get; private set; }
	public ICommand AddExistingFilesCommand { get; private set; }
	public ICommand CreateNewFolderCommand { get; private set; }
	public ICommand ChangeFileUsageCommand { get; private set; }
	public ICommand ProjectFolderSelectionCommand { get; private set; }
	public ICommand RemoveFilesCommand { get; private set; }
	public ICommand RemoveFolderCommand { get; private set; }
	public ICommand WindowLoadedCommand { get; private set; }
	public ICommand ApplyAddFilesCommand { get; private set; }
	public ICommand CancelAddFilesCommand { get; private set; }
}
