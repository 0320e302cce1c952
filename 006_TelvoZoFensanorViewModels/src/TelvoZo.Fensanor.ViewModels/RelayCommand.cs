/*
 * Adapts a pair of delegates to ICommand so view models can bind buttons to their own methods.
 * Execute calls the action, CanExecute calls the predicate or returns true when none was given,
 * and enabled-state refreshes come from WPF's CommandManager.
 */
using System;
using System.Windows.Input;

namespace TelvoZo.Fensanor.ViewModels
{
    public class RelayCommand : ICommand
    {
        readonly Predicate<Object> _canExecute;
        readonly Action<Object> _execute;

        public RelayCommand(Action<Object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<Object> execute, Predicate<Object> canExecute)
        {
            // Rejects a missing action at construction, so Execute never needs a null check.
            if (execute == null)
                throw new ArgumentNullException();

            this._execute = execute;
            this._canExecute = canExecute;
        }

        /// <summary>
        /// Subscribers are attached to CommandManager.RequerySuggested, so CanExecute is
        /// re-evaluated when WPF suggests a requery, not when a view model property changes.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null predicate means the command is always enabled.
            return this._canExecute == null ? true : this._canExecute(parameter);
        }

        public void Execute(Object parameter)
        {
            this._execute(parameter);
        }
    }
}
