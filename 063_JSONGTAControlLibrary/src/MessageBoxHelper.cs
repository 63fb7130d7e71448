/*
 * Static message-box helpers. Every public overload ends in the private Show, which runs
 * MessageBox.Show through Invoke, so calls from a background thread are marshalled onto the
 * application dispatcher and wait for the answer. ShowMessage uses the given owner or none.
 * ShowDialogMessage falls back to the active window, then the main window, as owner. Confirm and
 * ConfirmYesNo reduce the button result to a bool.
 */
using System;
using System.Linq;
using System.Windows;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 消息框：提示（确定）、询问（确定/取消、是/否）。
    /// 可传入所属窗口；在非界面线程调用时转到界面线程显示。
    /// </summary>
    public static class MessageBoxHelper
    {
        /// <summary>
        /// 默认标题
        /// </summary>
        public const string DefaultTitle = "提示";

        #region ShowMessage

        /// <summary>
        /// 显示消息（确定按钮）
        /// </summary>
        public static void ShowMessage(string message, Window owner = null)
        {
            ShowMessage(DefaultTitle, message, owner);
        }

        /// <summary>
        /// 显示消息（确定按钮）
        /// </summary>
        public static void ShowMessage(string title, string message, Window owner = null)
        {
            Show(owner, message, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// 显示异常消息（确定按钮）
        /// </summary>
        public static void ShowMessage(Exception ex, Window owner = null)
        {
            // Only ex.Message is shown, and ex must be non-null because its Message is read
            // directly.
            ShowMessage(DefaultTitle, ex.Message, owner);
        }

        #endregion

        #region ShowDialogMessage

        /// <summary>
        /// 显示对话框消息（确定按钮），未给所属窗口时以当前活动窗口为所属窗口
        /// </summary>
        public static void ShowDialogMessage(string message, Window owner = null)
        {
            ShowDialogMessage(DefaultTitle, message, owner);
        }

        /// <summary>
        /// 显示对话框消息（确定按钮），未给所属窗口时以当前活动窗口为所属窗口
        /// </summary>
        public static void ShowDialogMessage(string title, string message, Window owner = null)
        {
            // The owner is resolved inside Invoke, so ActiveWindow reads the application's windows
            // on the UI thread. The nested Invoke in Show then finds it already has access and
            // runs directly.
            Invoke(() => Show(owner ?? ActiveWindow(), message, title, MessageBoxButton.OK, MessageBoxImage.Information));
        }

        /// <summary>
        /// 显示异常的对话框消息（确定按钮）
        /// </summary>
        public static void ShowDialogMessage(Exception ex, Window owner = null)
        {
            ShowDialogMessage(DefaultTitle, ex.Message, owner);
        }

        #endregion

        #region Confirm

        /// <summary>
        /// 询问（确定，取消）
        /// </summary>
        /// <returns>true 确定; false 取消</returns>
        public static bool Confirm(string message, Window owner = null)
        {
            return Confirm(DefaultTitle, message, owner);
        }

        /// <summary>
        /// 询问（确定，取消）
        /// </summary>
        /// <returns>true 确定; false 取消</returns>
        public static bool Confirm(string title, string message, Window owner = null)
        {
            // Closing an OKCancel box with the close button or Esc returns Cancel, so it maps to
            // false.
            return Show(owner, message, title, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
        }

        #endregion

        #region ConfirmYesNo

        /// <summary>
        /// 询问（是，否）
        /// </summary>
        /// <returns>true 是; false 否</returns>
        public static bool ConfirmYesNo(string message, Window owner = null)
        {
            return ConfirmYesNo(DefaultTitle, message, owner);
        }

        /// <summary>
        /// 询问（是，否）
        /// </summary>
        /// <returns>true 是; false 否</returns>
        public static bool ConfirmYesNo(string title, string message, Window owner = null)
        {
            // Any result other than Yes maps to false.
            return Show(owner, message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        #endregion

        private static MessageBoxResult Show(Window owner, string message, string title, MessageBoxButton button, MessageBoxImage image)
        {
            // The lambda captures result. Dispatcher.Invoke and the direct call are both
            // synchronous, so the result is assigned before it is returned.
            var result = MessageBoxResult.None;
            Invoke(() =>
            {
                // The owner overload makes the box modal to that window. Without an owner, the
                // parameterless-owner overload is used.
                result = owner != null
                    ? MessageBox.Show(owner, message, title, button, image)
                    : MessageBox.Show(message, title, button, image);
            });
            return result;
        }

        private static Window ActiveWindow()
        {
            var app = Application.Current;
            if (app == null)
                return null;
            // Prefers the window that has focus. When none of the app's windows is active, it
            // falls back to MainWindow, which may itself be null.
            return app.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? app.MainWindow;
        }

        private static void Invoke(Action action)
        {
            var app = Application.Current;
            // With no Application there is no dispatcher to marshal to, so the action runs on the
            // calling thread.
            if (app != null && !app.Dispatcher.CheckAccess())
                app.Dispatcher.Invoke(action);
            else
                action();
        }
    }
}
