/*
 * Loads the custom attributes stored on a project and picks the section title from the project
 * type.
 */
#region Using Directives

using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System;
using MideLix.ProjectManagement.UI.Interfaces;

#endregion Using Directives

namespace MideLix.ProjectManagement.UI.ViewModel.Expanders
{
    public class ProjectAttributesViewModel : BaseAttributesViewModel, IProjectAttributesViewModel
    {
        private string _title;

        #region Constructors

        public ProjectAttributesViewModel(IProcessStarter processStarter, IExceptionHandlingService exceptionHandlingService, IApplicationDispatcher applicationDispatcher, IEventAggregator eventAggregator) : base(processStarter, exceptionHandlingService, applicationDispatcher, eventAggregator)
        {
            Title = StringResources.ProjectAttributes_Tile;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Raises PropertyChanged only when the value actually changes.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        #endregion

        /// <summary>
        /// Stores the project first, because loading reads its settings and file paths resolve
        /// against it; it then chooses the title and reloads. The GlobalSight, TmsCloud, DdpServer
        /// and RsuiteServer types use the custom-fields title, and every other type uses the
        /// project-attributes title.
        /// </summary>
        public void SetProject(IProject project)
        {
            Project = project;

            if (project.ProjectType == ProjectType.GlobalSight ||
                project.ProjectType == ProjectType.TmsCloud   ||
                project.ProjectType == ProjectType.DdpServer ||
                project.ProjectType == ProjectType.RsuiteServer)
            {
                Title = StringResources.CustomFields_Title;
            }
            else
            {
                Title = StringResources.ProjectAttributes_Tile;
            }

            LoadData();
        }


        /// <summary>
        /// Rebuilds the list from scratch on each call. On failure, the partial list stays, the
        /// exception is kept for ShowExceptionCommand and the error link is shown. On success, the
        /// link is hidden and the stored exception is cleared.
        /// </summary>
        private void LoadData()
        {
            try
            {
                Attributes.Clear();
                GetProjectSettings();
                IsExceptionLinkVisible = false;
                _exception = null;
            }
            catch (Exception ex)
            {
                _exception = ex;
                IsExceptionLinkVisible = true;
            }
        }

        private void GetProjectSettings()
        {
            var settingsGroup = Project.Settings.GetSettingsGroup("ProjectCustomAttributeSettings");
            GetSettings(settingsGroup);
        }
    }
}
