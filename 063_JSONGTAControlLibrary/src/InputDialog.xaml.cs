/*
 * Modal input dialog that is opened only through the static ShowInputDialog overloads. Each
 * overload builds a dialog from the current text and an optional validator, and on OK copies the
 * edited text back through a ref parameter. The number overloads format the value in the current
 * culture, validate it with TryParse when OK is clicked, and parse the returned text into the
 * caller's variable.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 输入对话框：输入一个文本或数字，确定后写回调用方的变量。
    /// </summary>
    public partial class InputDialog : BaseWindow
    {
        private Func<string, bool> _validate;

        private InputDialog(string title, string text, Func<string, bool> validate)
        {
            InitializeComponent();
            this.Title = title;
            this.PromptText.Text = title;
            this.ValueText.Text = text;
            this._validate = validate;
            // Owner is the first active window of the application. It is null when there is no
            // Application or no window is active.
            this.Owner = Application.Current == null ? null : Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
            // Selecting all the text lets the first keystroke replace the prefilled value.
            this.Loaded += (s, e) => { ValueText.Focus(); ValueText.SelectAll(); };
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // With a null validator, as in the text overload, any text is accepted, including
            // empty text.
            if (_validate != null && !_validate(ValueText.Text))
            {
                ErrorText.Text = "请输入正确的数字！";
                ErrorText.Visibility = Visibility.Visible;
                return;
            }
            this.DialogResult = true;
        }

        private static bool Show(string title, ref string text, Func<string, bool> validate)
        {
            var dialog = new InputDialog(title, text, validate);
            if (dialog.ShowDialog() == true)
            {
                text = dialog.ValueText.Text;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 输入文本；确定时返回 true 并写回 value
        /// </summary>
        public static bool ShowInputDialog(string title, ref string value)
        {
            return Show(title, ref value, null);
        }

        /// <summary>
        /// 输入整数；确定时返回 true 并写回 value
        /// </summary>
        public static bool ShowInputDialog(string title, ref int value)
        {
            int parsed;
            var text = value.ToString(CultureInfo.CurrentCulture);
            // The out variable is discarded. The lambda only reports whether the text parses, and
            // OK_Click keeps the dialog open until it does.
            if (!Show(title, ref text, t => int.TryParse(t, NumberStyles.Integer, CultureInfo.CurrentCulture, out parsed)))
                return false;
            // Cannot fail here, because OK only closes the dialog after the same TryParse, with
            // the same styles and culture, has succeeded.
            value = int.Parse(text, NumberStyles.Integer, CultureInfo.CurrentCulture);
            return true;
        }

        /// <summary>
        /// 输入小数；确定时返回 true 并写回 value
        /// </summary>
        public static bool ShowInputDialog(string title, ref double value)
        {
            double parsed;
            var text = value.ToString(CultureInfo.CurrentCulture);
            // Float plus AllowThousands accepts group separators. For example, "1,234.5" under an
            // en-US culture gives 1234.5, and the initial text written by ToString has no
            // separators.
            if (!Show(title, ref text, t => double.TryParse(t, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out parsed)))
                return false;
            value = double.Parse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
            return true;
        }
    }
}
