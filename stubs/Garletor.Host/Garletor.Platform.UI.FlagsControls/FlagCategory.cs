// Stand-in for the studio platform's category of language flags.
namespace Garletor.Platform.UI.FlagsControls
{
    public class FlagCategory
    {
    }
}
