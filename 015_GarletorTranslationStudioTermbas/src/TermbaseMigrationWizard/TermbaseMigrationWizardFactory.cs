/*
 * Builds the termbase migration wizard: a page to choose the source termbase, a page to choose the
 * target folder, then a job page. All of them share the single TermbaseMigrationWizardData passed
 * to CreateWizard, and the two selection pages write their chosen paths into it.
 */
using Garletor.Common.Licensing.Provider.Core.UI.WPFControls;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    /// <summary>
    /// Represents Termbase Migration Wizard Factory
    /// </summary>
    internal class TermbaseMigrationWizardFactory : ITermbaseMigrationWizardWizardFactory
    {
        #region Fields

        /// <summary>
        /// The builder is injected once and configured again on each CreateWizard call.
        /// </summary>
        private readonly IWizardBuilder _wizardBuilder;

        #endregion

        #region Constructor
        public TermbaseMigrationWizardFactory(IWizardBuilder wizardBuilder)
        {
            _wizardBuilder = wizardBuilder;
        }

        #endregion

        /// <summary>
        /// Creates a new instance of Termbase Migration Wizard with configuration and pages.
        /// </summary>
        /// <param name="data">Termbase Migration Data.</param>
        /// <returns>Termbase Migration Wizard.</returns>
        public IWizard<TermbaseMigrationWizardData> CreateWizard(TermbaseMigrationWizardData data)
        {
            // The window opens at 800 by 450. Because MinHeight equals Height, only the width can
            // shrink, and only down to 650.
            var config = new WizardConfiguration
            {
                Id = "TermbaseMigrationWizard",
                Title = data.Title,
                Width = 800,
                Height = 450,
                MinWidth = 650,
                MinHeight = 450,
                WindowIcon = ImageResources.Termbase.ToImageSource()
            };

            // The order of the AddPage calls sets the step order, and Build attaches the caller's
            // data so every page reads and writes the same object.
            var wizard = _wizardBuilder.SetConfiguration(config)
                .SetHeaderType(WizardHeaderType.FullHeader)
                .AddPage<TermbaseSelectionView, TermbaseSelectionViewModel>()
                .AddPage<TargetFolderSelectionView, TargetFolderSelectionViewModel>()
                .AddJobPage<MigrateTermbaseJobViewModel>()
                .Build<TermbaseMigrationWizardData>(data);
            return wizard;

        }
    }
}
