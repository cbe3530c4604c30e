// Stand-in for the studio platform's factory of file openers (cloud projects download their files first).
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface IOpenFileExecuterFactory
    {
        IOpenFileExecuter GetOpenFileExecuter(IProject project);
    }
}
