/*
 * A command that is always enabled: executing it passes itself and the parameter to an assignable
 * delegate, then raises an event. Its text properties hold data for the UI to show.
 */
using System;
using System.Windows.Input;

namespace DemandCalculator.Commands
{
    public class RoutedCommand : ICommand
    {
        /// <summary>
        /// A public field that may be replaced at any time; when it is null, that step is skipped.
        /// </summary>
        public Action<RoutedCommand, object> ExecuteAction;
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public string ImageSource { get; set; }
        public string ActionName { get; set; }

        /// <summary>
        /// Always enabled; CanExecuteChanged is never raised.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public event EventHandler OnExecute;

        public void Execute(object parameter)
        {
            // ExecuteAction runs before the OnExecute subscribers.
            if (ExecuteAction != null)
            {
                ExecuteAction(this, parameter);
            }

            if (OnExecute != null)
            {
                // Subscribers get the command as sender but never see the execute parameter.
                OnExecute(this, EventArgs.Empty);
            }
        }
    }
}
