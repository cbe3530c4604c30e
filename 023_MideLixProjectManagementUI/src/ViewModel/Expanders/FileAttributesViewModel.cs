/*
 * Loads file-level custom attributes for a list of project files into the shared Attributes list,
 * reading one settings group per file, and exposes a fixed title.
 */
#region Using Directives

using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System.Collections.Generic;
using System;
using MideLix.ProjectManagement.UI.Interfaces;

#endregion Using Directives

namespace MideLix.ProjectManagement.UI.ViewModel.Expanders
{
    public class FileAttributesViewModel : BaseAttributesViewModel, IFileAttributesViewModel
    {
        #region Constructors

        public FileAttributesViewModel(IProcessStarter processStarter, IExceptionHandlingService exceptionHandlingService, IApplicationDispatcher applicationDispatcher, IEventAggregator eventAggregator) : base(processStarter, exceptionHandlingService, applicationDispatcher, eventAggregator)
        {
        }

        #endregion

        #region Public properties

        public string Title
        {
            get { return StringResources.FileAttributes_Title; }
        }
        #endregion

        /// <summary>
        /// Clears the list, then appends each file's attributes in list order, so items from
        /// several files appear together. A failure stops at that file, keeps the items already
        /// added, records the exception and shows the error link. Success clears any earlier error.
        /// </summary>
        public void LoadData(List<IProjectFile> files = null)
        {
            try
            {
                Attributes.Clear();

                foreach (var f in files)
                {
                    GetFileSettings(f);
                }
                
                IsExceptionLinkVisible = false;
                _exception = null;
            }
            catch (Exception ex)
            {
                _exception = ex;
                IsExceptionLinkVisible = true;
            }
        }

        private void GetFileSettings(IProjectFile projectFile)
        {
            var settingsGroup = projectFile.Settings.GetSettingsGroup("FileCustomAttributeSettings");
            GetSettings(settingsGroup);
        }
    }
}
