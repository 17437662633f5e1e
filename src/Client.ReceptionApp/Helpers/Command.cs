/*
 * Wraps plain delegates as a WPF ICommand, so view models can bind buttons to methods. Execute
 * calls the action delegate, CanExecute asks the optional predicate, and CanExecuteChanged hands
 * subscribers to CommandManager.RequerySuggested, so WPF re-checks the predicate on its own
 * requery events.
 */
using System;
using System.Windows.Input;

namespace FrontDesk.Client.ReceptionApp.Helpers
{
    /// <summary>
    /// Creates a command that does not affect data.
    /// </summary>
    public class Command : ICommand
    {
        /// <summary>
        /// Delegate defining whether you can execute a command.
        /// </summary>
        public Predicate<Object> CanExecuteDelegate { get; set; }

        /// <summary>
        /// Delegate in which the action when executing the command during interaction with the interface is determined.
        /// </summary>
        public Action<Object> ExecuteDelegate { get; set; }

        /// <summary>
        /// Initializes a new instance of the Command class.
        /// </summary>
        /// <param name="action">Delegate to execute when Execute is called on the command.</param>
        public Command(Action<object> action)
        {
            ExecuteDelegate = action;
        }
        
        /// <summary>
        /// The method to determine if the command can be executed.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        /// <returns>
        /// Returns "true" if this command can be executed; otherwise, "false".
        /// </returns>
        public bool CanExecute(object parameter)
        {
            // With no predicate set, the command is always enabled.
            if (CanExecuteDelegate != null)
            {
                return CanExecuteDelegate(parameter);
            }

            return true;            
        }

        /// <summary>
        /// Event sent when changes that affect whether the command can execute have occurred .
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are not stored here; they are added to and removed from the global
            // CommandManager event, so removal must use the same delegate.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// The method to be called when the command is called.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        public void Execute(object parameter)
        {
            // A null action makes Execute do nothing, not throw.
            if (ExecuteDelegate != null)
            {
                ExecuteDelegate(parameter);
            }
        }
    }
}
