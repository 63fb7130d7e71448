/*
 * Adapts two replaceable delegates to WPF's ICommand. Execute forwards to ExecuteCommand and
 * CanExecute to CanExecuteCommand; a missing delegate means do nothing, or always enabled.
 */
using System;
using System.Windows.Input;

namespace JSON.GTA.Logistics.View
{
    class DelegateCommand : ICommand
    {
        public Action<object> ExecuteCommand;
        public Func<object, bool> CanExecuteCommand;

        #region ICommand 成员

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return CanExecuteCommand == null || CanExecuteCommand(parameter);
        }

        public void Execute(object parameter)
        {
            if (ExecuteCommand != null) ExecuteCommand(parameter);
        }

        /// <summary>
        /// Nothing raises CanExecuteChanged on its own, so call this after whatever
        /// CanExecuteCommand reads has changed.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}
