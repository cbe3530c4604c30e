// Stand-in for the studio platform's base of manager view commands.
using System;
using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Api.Common
{
    public abstract class AbstractManagerCommand : ICommand
    {
        // Kept untyped so that the class loads where WPF does not exist.
        private object _icon;

        public event EventHandler CanExecuteChanged;

        public DrawingImage Icon
        {
            get => (DrawingImage)_icon;
            set => _icon = value;
        }

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        protected void OnCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
