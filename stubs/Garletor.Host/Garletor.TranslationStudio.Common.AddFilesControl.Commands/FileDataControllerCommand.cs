// Stand-in for the studio's base of the add files control's commands.
using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public abstract class FileDataControllerCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter) => true;

        public abstract void Execute(object parameter);

        protected void OnCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
