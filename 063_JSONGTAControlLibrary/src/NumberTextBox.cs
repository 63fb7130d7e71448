/*
 * Text box that keeps a nullable double Number in step with its Text. Typed input is filtered so
 * the resulting text must parse, or be a partial entry such as "-" or a trailing decimal
 * separator. Text changes push the parsed value into Number, and Number changes rewrite Text. The
 * shared _updatingText flag stops each direction from triggering the other. NumberFormatKind
 * chooses integer or decimal parse styles, and FormatCulture chooses the culture.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 数字的格式：整数或小数。
    /// </summary>
    public enum NumberFormatKind
    {
        Integer,
        Decimal
    }

    /// <summary>
    /// 只接受数字输入的文本框，输入的文本按 FormatCulture 解析到 Number（空文本为 null）。
    /// </summary>
    public class NumberTextBox : TextBox
    {
        public static readonly DependencyProperty NumberProperty =
            DependencyProperty.Register("Number", typeof(double?), typeof(NumberTextBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnNumberChanged));

        /// <summary>
        /// The default is the CurrentCulture read once when the type's metadata is registered, and
        /// every instance without a local value shares it.
        /// </summary>
        public static readonly DependencyProperty FormatCultureProperty =
            DependencyProperty.Register("FormatCulture", typeof(CultureInfo), typeof(NumberTextBox), new PropertyMetadata(CultureInfo.CurrentCulture));

        public static readonly DependencyProperty NumberFormatKindProperty =
            DependencyProperty.Register("NumberFormatKind", typeof(NumberFormatKind), typeof(NumberTextBox), new PropertyMetadata(NumberFormatKind.Integer));

        private bool _updatingText;

        public double? Number
        {
            get { return (double?)GetValue(NumberProperty); }
            set { SetValue(NumberProperty, value); }
        }

        /// <summary>
        /// Lets XAML set the culture as a language tag string such as "de-DE".
        /// </summary>
        [TypeConverter(typeof(CultureInfoIetfLanguageTagConverter))]
        public CultureInfo FormatCulture
        {
            get { return (CultureInfo)GetValue(FormatCultureProperty); }
            set { SetValue(FormatCultureProperty, value); }
        }

        public NumberFormatKind NumberFormatKind
        {
            get { return (NumberFormatKind)GetValue(NumberFormatKindProperty); }
            set { SetValue(NumberFormatKindProperty, value); }
        }

        private NumberStyles Styles
        {
            // NumberStyles.Number allows group separators, a decimal point and a leading or
            // trailing sign. NumberStyles.Integer allows only whitespace and a leading sign.
            get { return NumberFormatKind == NumberFormatKind.Decimal ? NumberStyles.Number : NumberStyles.Integer; }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Builds the text as it would look after the input, with the selection replaced.
            // Example: text "12", caret at 1, nothing selected, typing "a" gives "1a2".
            var text = this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, e.Text);
            double value;
            // 允许输入过程中的半成品（"-"、"1."）
            var partial = text == "-" || text.EndsWith(FormatCulture.NumberFormat.NumberDecimalSeparator) && NumberFormatKind == NumberFormatKind.Decimal;
            // Rejected input is marked Handled so it never reaches the text. Example: in Integer
            // mode, "1." is not a partial entry and fails the Integer parse, so the dot is
            // refused. In Decimal mode with en-US, "1." passes as a partial entry.
            if (!partial && !double.TryParse(text, Styles, FormatCulture, out value))
            {
                e.Handled = true;
            }
            base.OnPreviewTextInput(e);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // Skips the reparse when Text was just written by OnNumberChanged, so the formatted
            // number is not pushed back into Number.
            if (_updatingText)
                return;
            double value;
            // Unparseable text, such as "-" while typing, leaves Number at its last value instead
            // of clearing it.
            if (string.IsNullOrWhiteSpace(this.Text))
                SetCurrentNumber(null);
            else if (double.TryParse(this.Text, Styles, FormatCulture, out value))
                SetCurrentNumber(value);
        }

        private void SetCurrentNumber(double? value)
        {
            _updatingText = true;
            try
            {
                // SetCurrentValue keeps a two-way binding on Number intact, where SetValue would
                // replace it with a local value. The flag makes OnNumberChanged skip rewriting
                // Text, so typed "1.50" is not reformatted to "1.5" mid-edit.
                this.SetCurrentValue(NumberProperty, value);
            }
            finally
            {
                _updatingText = false;
            }
        }

        private static void OnNumberChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (NumberTextBox)d;
            if (box._updatingText)
                return;
            box._updatingText = true;
            try
            {
                var value = (double?)e.NewValue;
                // Uses the culture's default double format. For example, 1234.5 becomes "1234,5"
                // in de-DE, and null becomes an empty string.
                box.Text = value.HasValue ? value.Value.ToString(box.FormatCulture) : string.Empty;
            }
            finally
            {
                box._updatingText = false;
            }
        }
    }
}
