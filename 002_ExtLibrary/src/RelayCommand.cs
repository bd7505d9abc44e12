using System;
using System.Windows.Input;

namespace ExtLibrary
{
    /// <summary>
    /// A command whose sole purpose is to relay its functionality to other objects by 
    /// invoking delegates.
    /// The default return value for the CanExecute method is 'true'.
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// Never null after construction, because the constructor rejects a null delegate.
        /// </summary>
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        /// <summary>
        /// Creates a new command that can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        public RelayCommand(Action<object> execute) : this(execute, null) { }


        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Failing at construction keeps Execute from calling a null delegate later.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>Determines whether this <see cref="RelayCommand"/> can execute in its current state.</summary>
        /// <param name="parameter">
        /// Data used by the command.  If the command does not require data to be passed, this object can be set to null.
        /// </param>
        /// <returns>True if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return canExecute == null || canExecute(parameter);
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers go straight to CommandManager.RequerySuggested, so WPF re-asks CanExecute
            // on input and focus changes without this class raising anything. RequerySuggested
            // holds handlers weakly, so a subscriber must keep its own reference.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Invokes the executed delegate in response to Invoke() method call
        /// </summary>
        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
