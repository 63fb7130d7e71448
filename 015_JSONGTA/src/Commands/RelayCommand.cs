/*
 * Two ICommand implementations forward to delegates, one passing the parameter as object and one
 * casting it to T. Neither raises CanExecuteChanged itself. Subscribers are handed to
 * CommandManager.RequerySuggested, so WPF asks CanExecute again when it sees input or focus
 * change, or when InvalidateRequerySuggested is called.
 */
using System;
using System.Windows.Input;

namespace JSON.GTA.Commands
{
    /// <summary>
    /// 以委托实现的命令：Execute 调用 execute，CanExecute 调用 canExecute（未给出时总是可执行）。
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            // Rejecting a null execute here means Execute never has to check it.
            if (execute == null)
                throw new ArgumentNullException("execute");
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    /// <summary>
    /// 参数为 T 的 RelayCommand
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Predicate<T> _canExecute;

        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // The parameter must be a T. Another type throws InvalidCastException, and null with a
            // value-type T throws when unboxed, which can happen before a binding supplies the
            // parameter.
            return _canExecute == null || _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
