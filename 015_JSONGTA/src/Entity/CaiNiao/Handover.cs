/*
 * Observable handover record for change-notifying bindings. The five properties backed by private
 * fields raise PropertyChanged only when the assigned value differs from the stored one, so
 * reassigning the same value is silent. ShopId is an auto-property and raises no notification.
 * Subscribers are held in a delegate field marked [NonSerialized] and reached through explicit
 * event accessors, so handlers are not carried along when the object is serialized.
 */
using System;
using System.ComponentModel;

namespace JSON.GTA.Entity.CaiNiao
{
    public class Handover : INotifyPropertyChanged
    {
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string _handoverNo;
        private string _whCode;
        private DateTime? _handoverCreateTime;
        private DateTime? _handoverCancelTime;
        private HandoverStatus _handoverStatus;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Does nothing when no handler is attached. The name passed must match the property name
        /// for bindings to refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string HandoverNo
        {
            get { return _handoverNo; }
            set
            {
                if (_handoverNo != value)
                {
                    _handoverNo = value;
                    OnPropertyChanged("HandoverNo");
                }
            }
        }

        public string WhCode
        {
            get { return _whCode; }
            set
            {
                if (_whCode != value)
                {
                    _whCode = value;
                    OnPropertyChanged("WhCode");
                }
            }
        }

        public DateTime? HandoverCreateTime
        {
            get { return _handoverCreateTime; }
            set
            {
                // This is a lifted comparison of nullable values. Null against null counts as
                // equal and raises nothing, while null to a value, or a value to null, raises the
                // event.
                if (_handoverCreateTime != value)
                {
                    _handoverCreateTime = value;
                    OnPropertyChanged("HandoverCreateTime");
                }
            }
        }

        public DateTime? HandoverCancelTime
        {
            get { return _handoverCancelTime; }
            set
            {
                if (_handoverCancelTime != value)
                {
                    _handoverCancelTime = value;
                    OnPropertyChanged("HandoverCancelTime");
                }
            }
        }

        public HandoverStatus HandoverStatus
        {
            get { return _handoverStatus; }
            set
            {
                if (_handoverStatus != value)
                {
                    _handoverStatus = value;
                    OnPropertyChanged("HandoverStatus");

                }
            }
        }

        public string ShopId { get; set; }
    }
}
