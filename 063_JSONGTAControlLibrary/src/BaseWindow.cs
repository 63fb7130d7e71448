/*
 * Window base class with two dependency properties that drive a progress overlay. Its constructor
 * merges the shared styles into resources, and it records closing so IsOpen can report whether the
 * window is still open. The default style key points at BaseWindow, so the style from the theme
 * dictionary applies to it.
 */
using System;
using System.Windows;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 窗口基类：内容之上带一层进度遮罩（IsShowProgressBar、ProgressMessage），并能告知窗口是否仍然打开。
    /// </summary>
    public class BaseWindow : Window
    {
        public static readonly DependencyProperty IsShowProgressBarProperty =
            DependencyProperty.Register("IsShowProgressBar", typeof(bool), typeof(BaseWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty ProgressMessageProperty =
            DependencyProperty.Register("ProgressMessage", typeof(string), typeof(BaseWindow), new PropertyMetadata(null));

        /// <summary>
        /// Set only in OnClosed and never reset, so once the window has closed IsOpen stays false.
        /// </summary>
        private bool _isClosed;

        static BaseWindow()
        {
            // Makes WPF look up the style keyed by BaseWindow instead of Window's, and derived
            // windows inherit that key unless they override it.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BaseWindow), new FrameworkPropertyMetadata(typeof(BaseWindow)));
        }

        public BaseWindow()
        {
            // 共享样式（SharedButton、SharedTextBox……）供派生窗口及其用户控件的 XAML 引用。
            SharedResources.EnsureMerged(this);
        }

        /// <summary>
        /// 显示进度遮罩，遮罩显示时窗口内容不可操作。
        /// </summary>
        public bool IsShowProgressBar
        {
            get { return (bool)GetValue(IsShowProgressBarProperty); }
            set { SetValue(IsShowProgressBarProperty, value); }
        }

        /// <summary>
        /// 遮罩上显示的进度文字。
        /// </summary>
        public string ProgressMessage
        {
            get { return (string)GetValue(ProgressMessageProperty); }
            set { SetValue(ProgressMessageProperty, value); }
        }

        /// <summary>
        /// 窗口尚未关闭时返回 true，供后台回调判断是否还能更新界面。
        /// </summary>
        public bool IsOpen()
        {
            return !_isClosed;
        }

        protected override void OnClosed(EventArgs e)
        {
            // The flag is set before base.OnClosed raises Closed, so Closed handlers already see
            // IsOpen() return false.
            _isClosed = true;
            base.OnClosed(e);
        }
    }
}
