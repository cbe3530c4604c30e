// Stand-in for the studio platform's file opener.
using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface IOpenFileExecuter
    {
        Task<bool> OpenFilesAsync(IProjectFile[] files, bool openInEditor);
    }
}
