/*
 * Wraps a delegate, plus an optional no-argument predicate, as an ICommand. Execute passes the
 * command parameter to the delegate. CanExecute ignores its parameter and asks only the predicate.
 * Bound controls re-query CanExecute only after RaiseCanExecuteChanged fires the event.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace DemandCalculator.Commands
{
    public class RelayCommand : ICommand
    {
        private Action<object> _execute;
        private Func<bool> _canExecute;

        public RelayCommand(Action<object> execute)
        {
            this._execute = execute;
        }

        public RelayCommand(Action<object> execute, Func<bool> canExecute)
        {
            this._execute = execute;
            this._canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate, as with the one-argument constructor, the command always reports
            // it can run.
            return this._canExecute == null || this._canExecute();
        }

        public void Execute(object parameter)
        {
            this._execute?.Invoke(parameter);
        }

        /// <summary>
        ///  Raises CanExecuteChanged so that bound controls refresh
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
