/*
 * Assembles the manager's toolbar commands and the grouped file commands shown in the file menu
 * bar and the file context menu. Init must run before the file command methods, because it builds
 * the batch task provider and collects the file commands and their groups. For each project, the
 * batch task commands are merged with the injected file commands, and the groups are ordered and
 * de-duplicated. Each group then becomes a menu list that starts with a header model, followed by
 * the group's commands sorted by position. Icons come from a resource dictionary that is loaded on
 * first use and keyed by command or group id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.TranslationStudio.Api.Common;
using Garletor.Core.PluginFramework.Util;
using MideLix.ProjectManagement.UI.Interfaces;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI
{
    public class ManagerCommandsFactory : IManagerCommandsFactory
    {
        private readonly IEnumerable<IManagerCommand> _managerCommands;
        /// <summary>
        /// Init fills this with the menu bar commands followed by the context menu commands, so the
        /// context menu shows both sets.
        /// </summary>
        private readonly List<IManagerFileCommand> _fileMenuCommands;
        private readonly IEnumerable<IManagerFileMenuBarCommand> _managerFileMenuBarCommands;
        private readonly IEnumerable<IManagerFileMenuCommand> _managerFileMenuCommands;
        private readonly IBatchTaskCommandsProviderBuilder _batchTasksCommandsProviderBuilder;
        private ResourceDictionary _wonderlandIconsRD;
        private IBatchTasksCommandsProvider _batchTaskCommandsCreator;

        /// <summary>
        /// Holds one entry per menu bar command, so a group shared by several commands appears
        /// several times until Distinct runs in GetFilesCommandsModels.
        /// </summary>
        private List<ManagerFilesCommandGroup> _managerFileMenuBarCommandsGroups;

        private List<ManagerFilesCommandGroup> _managerFileMenuCommandsGroups;

        public ManagerCommandsFactory(IEnumerable<IManagerCommand> managerCommands,
            IEnumerable<IManagerFileMenuBarCommand> managerFileMenuBarCommands,
            IEnumerable<IManagerFileMenuCommand> managerFileMenuCommands,
            IBatchTaskCommandsProviderBuilder batchTasksCommandsProviderBuilder)
        {
            _managerCommands = managerCommands;
            _fileMenuCommands = new List<IManagerFileCommand>();
            _managerFileMenuBarCommands = managerFileMenuBarCommands;
            _managerFileMenuCommands = managerFileMenuCommands;
            _batchTasksCommandsProviderBuilder = batchTasksCommandsProviderBuilder;
        }

        public void Init()
        {
            _batchTaskCommandsCreator = _batchTasksCommandsProviderBuilder.BuildProvider();

            _managerFileMenuBarCommandsGroups = _managerFileMenuBarCommands.Select(a => a.Info.Group).ToList();
            _fileMenuCommands.AddRange(_managerFileMenuBarCommands);
            _fileMenuCommands.AddRange(_managerFileMenuCommands);
            // Groups are taken after both lists are appended, so the context menu groups also
            // cover the menu bar commands.
            _managerFileMenuCommandsGroups = _fileMenuCommands.Select(a => a.Info.Group).ToList();
        }

        private ResourceDictionary WonderlandIconsRD
        {
            get
            {
                // The dictionary is created on first use and reused for every later icon lookup.
                if (_wonderlandIconsRD == null)
                {
                    _wonderlandIconsRD = new ResourceDictionary
                    {
                        Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/ManagerIconsDictionary.xaml", 
                            UriKind.RelativeOrAbsolute)
                    };
                }

                return _wonderlandIconsRD;
            }
        }

        public List<IManagerCommand> GetCommands()
        {
            List<IManagerCommand> managerCommands = new List<IManagerCommand>();
            foreach (var command in _managerCommands)
            {
                // Icons are reassigned on each call. The returned list is ordered by
                // PositionInGroup alone, across all groups.
                command.Icon = (System.Windows.Media.DrawingImage)WonderlandIconsRD[command.Info.Id];
                managerCommands.Add(command);
            }

            return managerCommands.OrderBy(o => o.Info.PositionInGroup).ToList();
        }

        public List<MenuControlCommandModelList> GetFilesCommands(IProject project)
        {
            return GetFilesCommandsModels(project, _managerFileMenuBarCommands, _managerFileMenuBarCommandsGroups);
        }

        public List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project)
        {
            return GetFilesCommandsModels(project, _fileMenuCommands, _managerFileMenuCommandsGroups);
        }
        private List<MenuControlCommandModelList> GetFilesCommandsModels(IProject project, IEnumerable<IManagerFileCommand> fileCommands, List<ManagerFilesCommandGroup> filesGroups)
        {
            // Batch task commands depend on the project, so they are fetched on every call. They
            // come before the fixed file commands in both the command list and the group list.
            var allTaskFiles = _batchTaskCommandsCreator.GetBatchTaskCommands(project);
            var newfileCommandList = allTaskFiles.ToList();
            newfileCommandList.AddRange(fileCommands);
            //Get groups for provider and add them to main list
            var groupLists = allTaskFiles.Select(a => a.Info.Group).ToList();
            groupLists.AddRange( filesGroups );
            //order them according to their index
            TopologicalSort<ManagerFilesCommandGroup>.Sort(groupLists);
            // Duplicates are removed after sorting, so each group keeps the place of its first
            // occurrence in the sorted list.
            groupLists = groupLists.Distinct().ToList();//Remove duplicates
            var groupedCommands = GetGroupedCommandsList(newfileCommandList); // Different commands with the same group are set to the same sub-list
            //Now create the groups
            List<MenuControlCommandModelList> listOfGroups = new List<MenuControlCommandModelList>();
            foreach (ManagerFilesCommandGroup group in groupLists)
            {
                // Every group here came from a command in newfileCommandList, so the key exists as
                // long as the group ids match the ones GetGroupedCommandsList used.
                var commands = groupedCommands[group.Id];
                if (commands != null && commands.Any())
                {
                    var orderedCommands = commands.OrderBy(o => o.Info.PositionInGroup).ToList();
                    // The header model goes first, then one model per command. For a group without
                    // a header that holds commands X and Y, this gives X's name and icon, then X,
                    // then Y.
                    var menuControlCommands = GetMenuControlCommandModelList(orderedCommands);
                    menuControlCommands.AddRange(orderedCommands.ConvertAll( action =>
                        action.GetFilesCommandModel()));
                    listOfGroups.Add(menuControlCommands);
                }
            }

            return listOfGroups;
        }

        /// <summary>
        /// Gets the header
        /// </summary>
        /// <param name="orderedCommands"></param>
        /// <returns></returns>
        private static MenuControlCommandModelList GetMenuControlCommandModelList(List<IManagerFileCommand> orderedCommands)
        {
            // Callers pass a non-empty list, which is checked with Any beforehand. The first
            // command's group decides the kind of header for the whole list.
            if (!orderedCommands[0].Info.Group.HasGroupHeader)
            {
                return new MenuControlCommandModelList
                (orderedCommands[0].Info.Name/*If it doesn't have a header use name for all*/, orderedCommands[0].Icon/*If it doesn't have a header use icon for all*/);
            }
            else 
            {
                return new MenuControlCommandModelList 
                (orderedCommands[0].Info.Group.Title, orderedCommands[0].Info.Group.Icon); //Use headers 
            }
        }

        /// <summary>
        /// Groups Commands together based on their group
        /// </summary>
        /// <param name="groupsList"></param>
        /// <returns>List of groups to a dictionary</returns>
        private Dictionary<string, List<IManagerFileCommand>> GetGroupedCommandsList(IEnumerable<IManagerFileCommand> groupsList)
        {
            Dictionary<string, List<IManagerFileCommand>> returnList =
                new Dictionary<string, List<IManagerFileCommand>>();
            foreach (var groupItem in groupsList)
            {
                //The commands are used in singletons across many projects so they need to be updated everytime the project is changed
                groupItem.Icon = (System.Windows.Media.DrawingImage)WonderlandIconsRD[groupItem.Info.Id]; 
                // Commands are bucketed by the group id string. A group's icon is loaded once per
                // call, when its first command is seen, and only for groups that show a header.
                var key = groupItem.Info.Group.Id;
                if (!returnList.ContainsKey(key))
                {
                    returnList[key]=new List<IManagerFileCommand>() { groupItem };
                    if (groupItem.Info.Group.HasGroupHeader)
                        groupItem.Info.Group.Icon =
                            (System.Windows.Media.DrawingImage) WonderlandIconsRD[groupItem.Info.Group.Id];
                }
                else
                {
                    returnList[key].Add(groupItem);
                }
            }
            return returnList;
        }
    }
}
