/*
 * Assembles a ready-to-show AddFilesWindow for a given file-data controller and folder service. It
 * creates the window, wraps it as an owner, and has the shared commands object build its commands
 * against that window. It then builds the inner AddFilesViewModel and an outer window view model
 * exposing Apply and Cancel, and sets that view model as the DataContext. A new window and view
 * models are made on each call, but the commands object is shared and rebuilt each time.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Garletor.Desktop.Platform.Controls.Helpers;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.View;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand;

/// <summary>
/// Excluded from coverage; it only constructs and wires objects.
/// </summary>
[ExcludeFromCodeCoverage]
public class AddFilesWindowBuilder : IAddFilesWindowBuilder
{
	private readonly IEventAggregator _eventAggregator;
	private readonly IChangeFileTypeService _changeFileTypeService;
	private readonly IAddFilesViewModelCommands _addFilesViewModelCommands;
	private readonly IDispatcherService _dispatcherService;

	public AddFilesWindowBuilder(IEventAggregator eventAggregator,
		IChangeFileTypeService changeFileTypeService,
		IAddFilesViewModelCommands addFilesViewModelCommands,
		IDispatcherService dispatcherService)
	{
		_eventAggregator = eventAggregator;
		_changeFileTypeService = changeFileTypeService;
		_addFilesViewModelCommands = addFilesViewModelCommands;
		_dispatcherService = dispatcherService;
	}

	public AddFilesWindow GetAddFilesWindow(IFileDataController projectFileDataController,
		IProjectFolderService projectFolderService)
	{
		var addFilesWindow = new AddFilesWindow();
		// owner.Get() supplies the IDisposableWin32Window that BuildCommands expects for this
		// window.
		var owner = new WpfOwnerAdapter(addFilesWindow);
		// Has to run before the view models are built, because both read commands from this shared
		// object; otherwise they would get the previous window's commands or null.
		_addFilesViewModelCommands.BuildCommands(owner.Get(), addFilesWindow, projectFileDataController, projectFolderService);
		var addFilesViewModel = new AddFilesViewModel(_eventAggregator, projectFolderService, _dispatcherService,
			_addFilesViewModelCommands, projectFileDataController, _changeFileTypeService);
		// Apply and Cancel are taken from the commands object just rebuilt for this window.
		var viewModel = new AddFilesWindowViewModel(addFilesViewModel, _addFilesViewModelCommands.ApplyAddFilesCommand,
			_addFilesViewModelCommands.CancelAddFilesCommand);
		addFilesWindow.DataContext = viewModel;

		return addFilesWindow;
	}
}
