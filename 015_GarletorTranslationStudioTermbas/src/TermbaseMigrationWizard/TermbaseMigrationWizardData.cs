using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    /// <summary>
    /// Represents Termbase Migration Wizard Data Model.
    /// </summary>
    public class TermbaseMigrationWizardData : ISharedWizardData
    {
        /// <summary>
        /// Gets or sets the path of the selected SDLTB file.
        /// </summary>
        public string SelectedTermbasePath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the target directory where the TTB file will be created.
        /// </summary>
        public string TargetDirectory { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the title of the wizard.
        /// </summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the description of the termbase selection page.
        /// </summary>
        public string TermbaseSelectionPageDescription { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the title of the termbase selection page.
        /// </summary>
        public string TermbaseSelectionTitle { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the file filter for browsing termbases.
        /// </summary>
        public string FileFilter { get; set; } = string.Empty;

        /// <summary>
        /// Gets the execution timeout in minutes, used for long-running migration operations.
        /// </summary>
        public int TimeoutMinutes { get; internal set; } = 30;
    }
}
