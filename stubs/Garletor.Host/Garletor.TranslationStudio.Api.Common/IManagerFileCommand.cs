// Stand-in for the studio platform's manager view command on the selected files.
using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface IManagerFileCommand : ICommand
    {
        IManagerFilesCommandInfo Info { get; }

        DrawingImage Icon { get; set; }

        bool IsVisible { get; }

        void OnCanExecuteChanged();
    }
}
