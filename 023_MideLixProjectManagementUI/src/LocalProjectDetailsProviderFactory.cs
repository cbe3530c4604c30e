/*
 * Hands out a new details provider on every call and accepts only projects whose type is Local.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace MideLix.ProjectManagement.UI
{
    public class LocalProjectDetailsProviderFactory : IProjectDetailsProviderFactory
    {
        public IGeneralProjectDetailsProvider CreateProjectDetailsProvider()
        {
            return new LocalProjectDetailsProvider();
        }

        public bool IsProjectSupported(IProject project) => project.ProjectType == ProjectType.Local;
    }
}
