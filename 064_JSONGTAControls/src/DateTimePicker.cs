/*
 * User control that combines a DatePicker and an HH:mm:ss text box into one nullable DateTime
 * Value. User edits, either a date change or the time box losing focus, go to UpdateValue, which
 * composes Value. Value changes come back through OnValueChanged to ShowValue, which rewrites both
 * parts. The _updating flag keeps ShowValue's own edits from feeding back into Value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Controls
{
    /// <summary>
    /// 日期时间选择：日期用日历选择，时间在旁边的文本框里按 HH:mm:ss 输入；两者合成 Value。
    /// </summary>
    public class DateTimePicker : UserControl
    {
        private const string TimeFormat = "HH:mm:ss";

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        private readonly DatePicker _datePicker;
        private readonly TextBox _timeBox;
        private bool _updating;

        public DateTimePicker()
        {
            _datePicker = new DatePicker();
            _timeBox = new TextBox { Width = 70, Margin = new Thickness(4, 0, 0, 0), VerticalContentAlignment = VerticalAlignment.Center };
            // The time box is docked right and added first, so the date picker, added last, fills
            // the remaining width.
            DockPanel.SetDock(_timeBox, Dock.Right);
            var panel = new DockPanel { LastChildFill = true };
            panel.Children.Add(_timeBox);
            panel.Children.Add(_datePicker);
            this.Content = panel;

            _datePicker.SelectedDateChanged += (s, e) => UpdateValue();
            _timeBox.LostFocus += (s, e) => UpdateValue();
            // The initial display has no date and a time of 00:00:00.
            ShowValue(null);
        }

        /// <summary>
        /// 选定的日期时间，未选日期时为 null
        /// </summary>
        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private void UpdateValue()
        {
            if (_updating)
                return;
            DateTime? value = null;
            if (_datePicker.SelectedDate.HasValue)
            {
                DateTime time;
                // Time text must match HH:mm:ss exactly. "09:05:30" gives 9h 5m 30s, while "9:05"
                // fails and falls back to midnight.
                var timeOfDay = DateTime.TryParseExact(_timeBox.Text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)
                    ? time.TimeOfDay
                    : TimeSpan.Zero;
                // Takes only the date part of the selection and adds the time. Example: a selected
                // day with "13:45:00" yields that day at 13:45:00.
                value = _datePicker.SelectedDate.Value.Date + timeOfDay;
            }
            // Clearing the date sets Value to null whatever the time text holds. The resulting
            // OnValueChanged rewrites the box, so invalid time text shows as 00:00:00.
            // SetCurrentValue keeps any binding on Value.
            this.SetCurrentValue(ValueProperty, value);
        }

        private void ShowValue(DateTime? value)
        {
            _updating = true;
            try
            {
                _datePicker.SelectedDate = value.HasValue ? value.Value.Date : (DateTime?)null;
                // With a null Value the box shows Today's time of day, which is 00:00:00, so a
                // date picked next starts at midnight.
                _timeBox.Text = (value.HasValue ? value.Value : DateTime.Today).ToString(TimeFormat, CultureInfo.InvariantCulture);
            }
            finally
            {
                _updating = false;
            }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DateTimePicker)d).ShowValue((DateTime?)e.NewValue);
        }
    }
}
