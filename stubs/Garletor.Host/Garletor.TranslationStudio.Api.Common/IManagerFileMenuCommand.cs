// Stand-in for the studio platform's file command shown in the files context menu only.
namespace Garletor.TranslationStudio.Api.Common
{
    public interface IManagerFileMenuCommand : IManagerFileCommand
    {
    }
}
