/*
 * Supplies the project manager's command lists and context menus, and switches the window to the
 * projects view on request. When given an event aggregator, the constructor subscribes to two
 * events. The command list is built only when the views-loaded event arrives, after the factory is
 * initialized, so AddCommand and GetCommandsList depend on that event having fired. File command
 * lists pass straight through to the factory, and context menus are built recursively from
 * ContextMenuModel trees.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement;
using System;
using System.Linq;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.Services
{
    [ExcludeFromCodeCoverage]
    public class ManagerCommandsService : IManagerCommandsService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;
        private readonly IManagerCommandsFactory _managerCommandsFactory;

        private List<MenuControlCommandModel> _commandsList;

        public ManagerCommandsService(IEventAggregator eventAggregator, IStudioWindow studioWindow, IManagerCommandsFactory managerCommandsFactory)
        {
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            _managerCommandsFactory = managerCommandsFactory;

            // Without an aggregator no subscriptions are made, so _commandsList stays null and the
            // projects-view switch never happens.
            if (_eventAggregator != null)
            {
                SetupObservers();
            }
        }

        private void SetupObservers()
        {
            _eventAggregator.GetEvent<ViewsLoadedEvent>().Subscribe(OnViewsLoaded);
            _eventAggregator.GetEvent<SwitchToProjectsViewEvent>().Subscribe(OnSwitchToProjectsView);
        }

        private void OnViewsLoaded(ViewsLoadedEvent viewsLoaded)
        {
            // Init runs before InitializeCommandsList reads GetCommands. A second views-loaded
            // event replaces the list and discards commands added through AddCommand.
            _managerCommandsFactory.Init();
            _commandsList = InitializeCommandsList();
        }

        /// <summary>
        /// Returns false when the add throws, which includes the case where no views-loaded event
        /// has arrived yet and the list is still null.
        /// </summary>
        public bool AddCommand(MenuControlCommandModel model)
        {
            try
            {
                _commandsList.Add(model);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public List<MenuControlCommandModel> GetCommandsList()
        {
            // Returns the live list rather than a copy, so callers see later additions; it is null
            // until views are loaded.
            return _commandsList;
        }

        public List<MenuControlCommandModelList> GetFilesCommands(IProject project)
        {
            return _managerCommandsFactory.GetFilesCommands(project);          
        }

        public List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project)
        {
            return _managerCommandsFactory.GetFilesMenuCommands(project);
        }

        public event EventHandler SelectedFilesChanged;
        public event EventHandler SelectedProjectChanged;

        public bool IsProjectSupported(IProject project)
        {
            // Missing or disabled projects are rejected before the type check, and any project
            // type outside the eight listed returns false.
            if (project == null || project.IsProjectDisabled)
            {
                return false;
            }
            return project.ProjectType == ProjectType.UserProject
                || project.ProjectType == ProjectType.LanguageCloudProject
                || project.ProjectType == ProjectType.PackageOnlyServerProject
                || project.ProjectType == ProjectType.LocalPackageOnlyProject
                || project.ProjectType == ProjectType.LanguageServerProject
                || project.ProjectType == ProjectType.GarletorPhraseTmProject
                || project.ProjectType == ProjectType.GarletorPhraseDocument
                || project.ProjectType == ProjectType.EmbeddedContentCloudProject;
        }

        public List<MenuItem> GetContextMenuItems(List<ContextMenuModel> contextMenuModels)
        {
            return contextMenuModels.Select(CreateMenuItem).ToList();
        }

        private MenuItem CreateMenuItem(ContextMenuModel menuItemModel)
        {
            MenuItem projectMenuItem = new MenuItem
            {
                Header = menuItemModel.CommandName,
                Command = menuItemModel.Command,
                CommandParameter = true,
                Icon = new Image() { Source = menuItemModel.Image }
            };

            // The property pattern is false for a null list as well as an empty one, so leaf
            // entries get no children. Nesting recurses once per level of the model tree.
            if (menuItemModel.Models is { Count: > 0 })
            {
                foreach (var model in menuItemModel.Models)
                {
                    var child = CreateMenuItem(model);
                    projectMenuItem.Items.Add(child);
                }
            }

            return projectMenuItem;
        }

        private void OnSwitchToProjectsView(SwitchToProjectsViewEvent switchToProjectsViewEvent)
        {
            // The view is looked up by its "ProjectsView" key and then made active.
            IView projectsView = _studioWindow.Views["ProjectsView"];
            _studioWindow.ActiveView = projectsView;
        }

        private List<MenuControlCommandModel> InitializeCommandsList()
        {
            var producedCommandList = new List<MenuControlCommandModel>();
            var commandsList = _managerCommandsFactory.GetCommands();
            // Each factory command is converted to its menu model with GetCommandModel, and
            // ConvertAll keeps the factory's order.
            producedCommandList.AddRange(commandsList.ConvertAll(action => action.GetCommandModel()));

            return producedCommandList;
        }
    }
}
