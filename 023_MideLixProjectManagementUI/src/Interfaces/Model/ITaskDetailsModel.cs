/*
 * Declares a task detail row with a name and a value, a status icon and a selected cell string.
 */
namespace MideLix.ProjectManagement.UI.Interfaces.Model
{
    public interface ITaskDetailsModel
    {
        string Detail { get; set; }
        string DetailName { get; set; }
        ITaskStatusIcon TaskStatusIcon { get; set; }
        string SelectedCellString { get; set; }
    }
}
