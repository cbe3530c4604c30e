/*
 * Wraps an action and an optional predicate as a command. CanExecute is only queried again when
 * the owner calls RaiseCanExecuteChanged, as AppendModelViewModel does after each validation
 * change.
 */
using System;
using System.Windows.Input;

namespace DorneRix.Provider.Commands
{
	/// <summary>
	/// A command that runs an action; CanExecuteChanged is raised by RaiseCanExecuteChanged.
	/// </summary>
	public class CommandHandler : ICommand
	{
		private readonly Action<object> _execute;
		private readonly Func<object, bool> _canExecute;

		public CommandHandler(Action<object> execute, Func<object, bool> canExecute = null)
		{
			_execute = execute ?? throw new ArgumentNullException(nameof(execute));
			_canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Without a predicate the command can always run.
		/// </summary>
		public bool CanExecute(object parameter) => _canExecute?.Invoke(parameter) ?? true;

		public void Execute(object parameter) => _execute(parameter);

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}
}
