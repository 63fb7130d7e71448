/*
 * Holds one channel row of the address dialog: the channel, its candidate sender and pick-up
 * addresses, and the two addresses chosen from them. Every property raises PropertyChanged only
 * when its value changes. The IDataErrorInfo members report a message for each selection that is
 * still null. The dialog reads Error to stop OK until both addresses are chosen.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Entity.Warehouse;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.SoldaLio
{
    public class SmtAddressModel : INotifyPropertyChanged,IDataErrorInfo
    {
        /// <summary>
        /// Handlers are held in an explicit field behind custom add and remove accessors; a null
        /// field means nothing is subscribed.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        SoldaLioChannel _channel;
        /// <summary>
        /// 渠道
        /// </summary>
        public SoldaLioChannel Channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }

        /// <summary>
        /// The candidate arrays may be shared between rows, since the dialog gives every row the
        /// same arrays.
        /// </summary>
        Address[] _senderAddrs;
        /// <summary>
        /// 寄件地址列表
        /// </summary>
        public Address[] SenderAddrs
        {
            get { return _senderAddrs; }
            set
            {
                if (_senderAddrs != value)
                {
                    _senderAddrs = value;
                    OnPropertyChanged("SenderAddrs");
                }
            }
        }

        Address _senderAddr;
        /// <summary>
        /// 寄件地址
        /// </summary>
        public Address SenderAddr
        {
            get { return _senderAddr; }
            set
            {
                if (_senderAddr != value)
                {
                    _senderAddr = value;
                    OnPropertyChanged("SenderAddr");
                }
            }
        }

        Address[] _pickUpAddrs;
        /// <summary>
        /// 揽件地址列表
        /// </summary>
        public Address[] PickUpAddrs
        {
            get { return _pickUpAddrs; }
            set
            {
                if (_pickUpAddrs != value)
                {
                    _pickUpAddrs = value;
                    OnPropertyChanged("PickUpAddrs");
                }
            }
        }

        Address _pickUpAddr;
        /// <summary>
        /// 揽件地址
        /// </summary>
        public Address PickUpAddr
        {
            get { return _pickUpAddr; }
            set
            {
                if (_pickUpAddr != value)
                {
                    _pickUpAddr = value;
                    OnPropertyChanged("PickUpAddr");
                }
            }
        }
        #region IDataErrorInfo
        /// <summary>
        /// Asks the indexer about SenderAddr and PickUpAddr and joins the non-blank messages with
        /// new lines; with both chosen the result is an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                var properties = new List<string>();
                properties.Add(this["SenderAddr"]);
                properties.Add(this["PickUpAddr"]);

                return string.Join(Environment.NewLine, properties.Where(p => !string.IsNullOrWhiteSpace(p)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only SenderAddr and PickUpAddr are checked, each only for null; every other
                // column name gives an empty string.
                switch (columnName)
                {
                    case "SenderAddr":
                        if (SenderAddr == null)
                            return "寄件人线上地址不能为空";
                        break;
                    case "PickUpAddr":
                        if (PickUpAddr == null)
                            return "揽件人线上地址不能为空";
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }
        #endregion
    }
}
