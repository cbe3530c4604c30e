// Stand-in for the studio platform's contract of a spell checker extension.
namespace Garletor.SpellChecking.Api
{
    public interface ISpellCheckerExtension
    {
    }
}
