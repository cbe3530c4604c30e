/*
 * Decides what to do with files dropped on the window, based on their extension. A single project
 * file is opened and returned, a single package file starts the package import wizard, and any
 * other files go to the welcome files dialog. Drops with mixed extensions are ignored. The out
 * project is null in every case except the project file case, where it comes from
 * OpenSpecificProject.
 */
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.UI.Start.Splash;
using System.IO;
using System.Linq;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace MideLix.ProjectManagement.UI.Helpers
{
    internal class DragDropFileOpeningStrategy : IDragDropFileOpeningStrategy
    {
        #region Consts

        private const string ProjectFile = ".sdlproj";
        private const string PackageFile = ".sdlppx";

        #endregion

        #region Fields

        private readonly IWelcomeProxy _welcomeProxy;
        private readonly IPackagingService _packagingService;
        private readonly IStudioWindow _studioWindow;
        private readonly IOpenProjectServices _openProjectServices;

        #endregion

        #region Constructors

        public DragDropFileOpeningStrategy(IWelcomeProxy welcomeProxy, IPackagingService packagingService,
            IStudioWindow studioWindow, IOpenProjectServices openProjectServices)
        {
            _welcomeProxy = welcomeProxy;
            _packagingService = packagingService;
            _studioWindow = studioWindow;
            _openProjectServices = openProjectServices;
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public void Open(string[] files, out IProject project)
        {
            var extensions = files.Select(file => Path.GetExtension(file)).ToArray();
            // Path.GetExtension keeps the leading dot and the switch compares strings exactly. So
            // a drop of a.sdlproj and b.txt does nothing, and an upper-case extension falls to the
            // default branch.
            var allFilesExtensionsIdentical = extensions.All(x => x == extensions[0]);

            if (!allFilesExtensionsIdentical)
            {
                project = null;
                return;
            }

            switch (extensions.First())
            {
                // The out parameter must be assigned on every branch, and this is the only branch
                // that can produce a project.
                case ProjectFile:
                    OpenAsNewProject(files, out project);
                    break;
                case PackageFile:
                    ShowOpenPackageWizard(files);
                    project = null;
                    break;
                default:
                    ShowWelcomeFilesDialog(files);
                    project = null;
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///     Shows the open a package wizard.
        /// </summary>
        /// <param name="files">The files.</param>
        private void ShowOpenPackageWizard(string[] files)
        {
            // A drop of more than one package is ignored rather than opened one package at a time.
            if (files.Length != 1)
            {
                return;
            }

            // The wizard is modal and owned by the main window, and its out result is discarded.
            _packagingService.ShowModalOpenPackageWizard(_studioWindow.DefaultOwnerWindow, files[0], out _);
        }

        /// <summary>
        ///     Opens as a new project.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <param name="project">The project.</param>
        private void OpenAsNewProject(string[] files, out IProject project)
        {
            if (files.Length != 1)
            {
                project = null;
                return;
            }

            _openProjectServices.OpenSpecificProject(files[0], out project);
        }

        /// <summary>
        ///     Creates the welcome wizard.
        /// </summary>
        /// <param name="files">The files.</param>
        private void ShowWelcomeFilesDialog(string[] files)
        {
            // Each dropped file is queued on the shared proxy before the modal dialog reads from
            // it.
            foreach (var file in files)
            {
                _welcomeProxy.AddExistingFile(file);
            }

            var dlg = new WelcomeFilesDialog {Proxy = _welcomeProxy};
            dlg.ShowDialog();

            // The same proxy instance is kept for the lifetime of this strategy. Its file list is
            // cleared after the dialog closes so these files do not carry over into the next drop.
            _welcomeProxy.Files.Clear();
        }

        #endregion
    }
}
