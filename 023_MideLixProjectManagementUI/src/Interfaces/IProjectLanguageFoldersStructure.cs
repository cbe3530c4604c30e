/*
 * Declares a builder that creates a language folder structure, as a list of folders, from project
 * file data.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Common.Files;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectLanguageFoldersStructure
    {
        List<Folder> CreateLanguageFolderStructure(ProjectFileData projectFileData);
    }
}
