/*
 * Wraps an asynchronous delegate as a command that refuses new runs while one is pending, raising
 * CanExecuteChanged when a run starts and when it ends.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DorneRix.Provider.Commands
{
	/// <summary>
	/// A command that runs an asynchronous action; it cannot run again until the running one has finished.
	/// </summary>
	public class AsyncCommandHandler : ICommand
	{
		private readonly Func<object, Task> _execute;
		private bool _isExecuting;

		public AsyncCommandHandler(Func<object, Task> execute)
		{
			_execute = execute ?? throw new ArgumentNullException(nameof(execute));
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter) => !_isExecuting;

		public async void Execute(object parameter)
		{
			await ExecuteAsync(parameter);
		}

		public async Task ExecuteAsync(object parameter)
		{
			// A call made while a run is pending returns at once, so a double click starts only
			// one run.
			if (_isExecuting)
			{
				return;
			}

			SetExecuting(true);
			try
			{
				await _execute(parameter);
			}
			finally
			{
				// This is in finally so that a delegate that throws still clears the flag;
				// otherwise CanExecute would stay false.
				SetExecuting(false);
			}
		}

		private void SetExecuting(bool value)
		{
			_isExecuting = value;
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
