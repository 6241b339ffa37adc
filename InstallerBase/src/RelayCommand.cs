/*
 * Adapts delegates to WPF's ICommand so view model actions can back buttons, with an optional
 * predicate deciding whether the command is enabled.
 */
using System;
using System.Windows.Input;

namespace InstallerBase
{
	public class RelayCommand : ICommand
	{
		private readonly Action<object> execute;
		private readonly Predicate<object> canExecute;

		public RelayCommand(Action<object> execute) : this(execute, null)
		{}

		public RelayCommand(Action<object> execute, Predicate<object> canExecute)
		{
			this.execute = execute;
			this.canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged
		{
			// Forwards to CommandManager so WPF re-queries CanExecute whenever it suggests a
			// refresh.
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		[System.Diagnostics.DebuggerStepThrough]
		public bool CanExecute(object parameter)
		{
			// With no predicate, the command is always executable.
			return this.canExecute == null || this.canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			this.execute(parameter);
		}
	}
}
