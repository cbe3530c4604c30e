using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.Shared;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces.DI;

namespace StudioHost
{
    /// <summary>
    /// new-file-type: the studio's new file type wizard for a registered creator, chosen by its type name (with or
    /// without the "FileTypeCreator" ending): the creator's wizard pages, then the settings pages of its template, on
    /// the new file type's settings bundle kept in a file.
    /// </summary>
    internal static class NewFileType
    {
        internal const string Usage = "new-file-type <creator> [--id <file type id>] [--bundle <file>]";

        internal static int Run(IContainer container, string creatorName, string fileTypeId, string bundleFile)
        {
            var bundle = Program.ReadBundle(bundleFile);
            using (var wizard = CreateWizard(container, creatorName, fileTypeId ?? creatorName, bundle))
            {
                if (wizard == null)
                {
                    Console.Error.WriteLine("No file type creator " + creatorName + "; there are: "
                        + string.Join(", ", container.GetAllInstancesFor<IFileTypeCreator>().Select(c => c.GetType().Name)));
                    return 1;
                }
                if (wizard.ShowDialog() != DialogResult.OK)
                {
                    return 1;
                }
            }

            Program.WriteBundle(bundleFile, bundle);
            return 0;
        }

        /// <summary>The wizard for the creator, or null when no creator has that name.</summary>
        internal static FileTypeWizardForm CreateWizard(IContainer container, string creatorName, string fileTypeId, ISettingsBundle bundle)
        {
            var creator = container.GetAllInstancesFor<IFileTypeCreator>()
                .FirstOrDefault(c => c.GetType().Name == creatorName || c.GetType().Name == creatorName + "FileTypeCreator");
            if (creator == null)
            {
                return null;
            }

            var pages = container.GetAllInstancesFor<IFilterSettingsPage>().ToList();
            var settingsPages = creator.TemplateComponentBuilder.SettingsPageIds
                .Select(id => pages.Single(p => p.Id == id))
                .Select(p => new KeyValuePair<string, IFileTypeSettingsPage>(p.Name, (IFileTypeSettingsPage)p));
            var wizard = new FileTypeWizardForm(creator.CreateWizardPages(bundle), bundle, fileTypeId, settingsPages, "New File Type: " + creator.Description?.Content);
            wizard.Disposed += (sender, e) => creator.Dispose();
            return wizard;
        }
    }
}
