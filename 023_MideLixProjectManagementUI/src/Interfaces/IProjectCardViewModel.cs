/*
 * Declares the disposable view model for one project card. It exposes display strings such as
 * name, customer, location and due dates, along with languages, total word count and completion
 * percentage. It also holds the type icon, option menu items and the project's detail view model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectCardViewModel : IDisposable
    {
        double CompletedPercentage { get; }
        string Customer { get; }
        /// <summary>
        /// One of the few members with a setter, so a consumer can assign the command that
        /// downloads a cloud project.
        /// </summary>
        ICommand DownloadCloudProjectCommand { get; set; }
        string DueDate { get; }
        bool IsDownloadProjectToViewDetailsVisible { get; }
        ICollection<Languages> Languages { get; }
        string Location { get; }
        string Name { get; }
        /// <summary>
        /// Settable, so the project behind the card can be replaced.
        /// </summary>
        IProject Project { get; set; }
        IProjectDetailViewModel ProjectDetailViewModel { get; }
        string ProjectDueDate { get; }
        List<MenuControlCommandModel> ProjectItemsSource { get; }
        IProjectTypeIcon ProjectTypeIcon { get; }
        int TotalWordCount { get; }
        string WordsCaption { get; }

        /// <summary>
        /// Indicates whether the option menu is opened.
        /// </summary>
        bool IsMenuOpened { get; set; }
        bool HasNotifications { get; set; }

        /// <summary>
        /// Notifies that the DueDate property has changed.
        /// </summary>
        void NotifyDueDateChanged();
    }
}
