// Stand-in for the studio's detail rows of a project and its files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.Projects
{
    public class GeneralProjectDetailsProvider : IGeneralProjectDetailsProvider
    {
        public virtual List<ExpanderItemModel<IProject>> GetProjectDetails() => new List<ExpanderItemModel<IProject>>
        {
            new ExpanderItemModel<IProject>("Name", p => p.Name),
            new ExpanderItemModel<IProject>("Description", p => p.Description),
            new ExpanderItemModel<IProject>("Customer", p => p.Customer),
            new ExpanderItemModel<IProject>("Location", p => p.LocalDataFolder),
            new ExpanderItemModel<IProject>("Created", p => p.CreatedAt.ToString(CultureInfo.CurrentCulture)),
            new ExpanderItemModel<IProject>("Due date", p => p.DueDate == DateTime.MaxValue ? string.Empty : p.DueDate.ToString(CultureInfo.CurrentCulture)),
            new ExpanderItemModel<IProject>("Status", p => p.Status.ToString()),
            new ExpanderItemModel<IProject>("Source language", p => p.SourceLanguage?.DisplayName),
            new ExpanderItemModel<IProject>("Target languages", p => string.Join(", ", p.TargetLanguages.Select(l => l.DisplayName)))
        };

        public virtual List<ExpanderItemModel<IProjectFile>> GetFileDetails() => new List<ExpanderItemModel<IProjectFile>>
        {
            new ExpanderItemModel<IProjectFile>("Name", f => f.Filename),
            new ExpanderItemModel<IProjectFile>("Path", f => f.FilenameInProject),
            new ExpanderItemModel<IProjectFile>("Role", f => f.FileRole.ToString()),
            new ExpanderItemModel<IProjectFile>("Words", f => (f as ITranslatableFile)?.AnalysisStatistics?.Total.Words.ToString(CultureInfo.CurrentCulture) ?? string.Empty)
        };

        public virtual List<ExpanderItemModel<IEnumerable<IProjectFile>>> GetMultipleFilesDetails() => new List<ExpanderItemModel<IEnumerable<IProjectFile>>>
        {
            new ExpanderItemModel<IEnumerable<IProjectFile>>("Files", files => files.Count().ToString(CultureInfo.CurrentCulture)),
            new ExpanderItemModel<IEnumerable<IProjectFile>>("Words", files => files.OfType<ITranslatableFile>().Sum(f => f.AnalysisStatistics?.Total.Words ?? 0).ToString(CultureInfo.CurrentCulture))
        };
    }
}
