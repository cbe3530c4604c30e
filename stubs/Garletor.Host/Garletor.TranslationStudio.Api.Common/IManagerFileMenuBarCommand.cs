// Stand-in for the studio platform's file command shown in the files command bar.
namespace Garletor.TranslationStudio.Api.Common
{
    public interface IManagerFileMenuBarCommand : IManagerFileCommand
    {
    }
}
