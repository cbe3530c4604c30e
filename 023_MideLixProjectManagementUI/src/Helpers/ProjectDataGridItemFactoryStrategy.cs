/*
 * Picks the factory that builds file grid items for a project. The injected factory is used when
 * it says it handles that project; otherwise a new local-project factory is created with the
 * injected bitmap provider.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ProjectDataGridItemFactoryStrategy : IProjectDataGridItemFactoryStrategy
{
    private readonly IFileDataGridItemBitmapProvider _fileDataGridItemBitmapProvider;
    private readonly IFileDataGridItemFactory _factory;

    /// <summary>
    ///     Initializes a new instance of <see cref="ProjectDataGridItemFactoryStrategy" />
    /// </summary>
    /// <param name="factory">
    ///     The <see cref="IFileDataGridItemFactory" />
    /// </param>
    /// <param name="fileDataGridItemBitmapProvider">
    ///     The <see cref="IFileDataGridItemBitmapProvider" />
    /// </param>
    public ProjectDataGridItemFactoryStrategy(IFileDataGridItemFactory factory,
        IFileDataGridItemBitmapProvider fileDataGridItemBitmapProvider)
    {
        _fileDataGridItemBitmapProvider = fileDataGridItemBitmapProvider;
        _factory = factory;
    }

    /// <inheritdoc />
    public IFileDataGridItemFactory CreateDataGridItemFactory(IProject project)
    {
        // The fallback is created on every call and not cached, so each request for a project the
        // injected factory rejects gets its own local factory instance.
        if (!_factory.IsForProject(project))
        {
            IFileDataGridItemFactory fileDataGridItemFactory =
                new LocalProjectFileDataGridItemFactory(_fileDataGridItemBitmapProvider);

            return fileDataGridItemFactory;
        }

        return _factory;
    }
}
