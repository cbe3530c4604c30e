// Stand-in for the studio platform's row of a project's file grid.
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface IProjectFileDataGridItemModel
    {
        Guid Id { get; }

        Guid ParentId { get; }

        string Name { get; }

        string PathInProject { get; }

        string LanguageDisplayName { get; }

        IProjectFile ProjectFile { get; }
    }
}
