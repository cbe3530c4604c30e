/*
 * Declares one task list item: the task, its status icon, name and assignee, a collection of
 * detail rows, a command to open the details, and flags for details visibility and cell focus.
 * GenerateTaskDetails takes a flag for whether the details are generated for a project.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Model
{
    public interface ITaskListItemModel
    {
        ObservableCollection<ITaskDetailsModel> TaskDetails { get; }
        ITaskBase Task { get; }
        ITaskStatusIcon TaskStatusIcon { get; }
        ICommand OpenTaskDetailsCommand { get; }
        string Name { get; }
        string AssignedTo { get; }
        string SelectedCellString { get; set; }
        bool IsDetailsVisible { get; set; }
        bool GiveFocusToCell { get; set; }

        void GenerateTaskDetails(bool isForProject);
    }
}
