// Stand-in for the studio platform's file openers. A plain stand-in: the files of the projects here are local, so there is nothing to download first.
using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    public class OpenFileExecuterFactory : IOpenFileExecuterFactory, IOpenFileExecuter
    {
        public IOpenFileExecuter GetOpenFileExecuter(IProject project) => this;

        public Task<bool> OpenFilesAsync(IProjectFile[] files, bool openInEditor) => Task.FromResult(true);
    }
}
