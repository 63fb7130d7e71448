/*
 * Exposes one shared object whose Now property reads the clock and which raises PropertyChanged
 * for Now every fifteen seconds, so a data-bound time display refreshes itself. The private
 * constructor starts the timer, and the finalizer disposes it.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Timers;

namespace JSON.GTA.Utilities
{
    public class DateTimeHelper : INotifyPropertyChanged
    {
        public static readonly DateTimeHelper Current = new DateTimeHelper();

        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        #region PropertyChangedEventHandler

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        readonly Timer _timer;
        public DateTime Now
        {
            // Nothing is stored, and the event only tells bindings when to read again.
            get { return DateTime.Now; }
        }
        private DateTimeHelper()
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so PropertyChanged
            // handlers run off the UI thread.
            _timer = new Timer(1000 * 15);
            _timer.Elapsed += timer_Elapsed;
            _timer.Start();
        }
        ~DateTimeHelper()
        {
            try
            {
                _timer.Dispose();
            }
            catch { }
        }
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            OnPropertyChanged("Now");
        }
    }
}
