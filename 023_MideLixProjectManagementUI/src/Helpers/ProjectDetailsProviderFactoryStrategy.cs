/*
 * Returns the first injected details-provider factory that reports support for a project, in the
 * order the collection enumerates them. If none does, including when the collection is empty, it
 * falls back to a new local-project factory.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ProjectDetailsProviderFactoryStrategy : IProjectDetailsProviderFactoryStrategy
{
    private readonly IEnumerable<IProjectDetailsProviderFactory> _factories;

    /// <summary>
    ///     Initializes a new instance of <see cref="ProjectDetailsProviderFactoryStrategy" />
    /// </summary>
    /// <param name="factories">
    ///     A collection of <see cref="IProjectDetailsProviderFactory" />
    /// </param>
    public ProjectDetailsProviderFactoryStrategy(IEnumerable<IProjectDetailsProviderFactory> factories)
    {
        _factories = factories;
    }

    /// <inheritdoc />
    public IProjectDetailsProviderFactory CreateProjectDetailsProviderFactory(IProject project)
    {
        // Order matters here: when two factories both support a project, the earlier one wins.
        foreach (var factory in _factories)
            if (factory.IsProjectSupported(project))
                return factory;
        return new LocalProjectDetailsProviderFactory();
    }
}
