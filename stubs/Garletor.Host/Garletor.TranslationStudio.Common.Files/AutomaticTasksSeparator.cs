// Stand-in for the studio's separator of files produced by automatic tasks.
namespace Garletor.TranslationStudio.Common.Files
{
    public class AutomaticTasksSeparator
    {
    }
}
