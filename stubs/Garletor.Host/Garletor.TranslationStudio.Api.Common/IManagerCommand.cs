// Stand-in for the studio platform's manager view command (project menu and command bar).
using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface IManagerCommand : ICommand
    {
        IManagerCommandInfo Info { get; }

        DrawingImage Icon { get; set; }
    }
}
