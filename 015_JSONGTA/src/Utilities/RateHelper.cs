/*
 * Holds one application-wide rate value, which is loaded lazily from a binary settings file the
 * first time Current is read and written back by Save. Changes to Rate raise PropertyChanged, and
 * Save raises it as well so that bound listeners refresh after a save.
 */
using System;
using System.ComponentModel;
namespace JSON.GTA.Utilities
{
    [Serializable]
    public class RateHelper : INotifyPropertyChanged
    {
         /// <summary>
         /// The handler list lives in an explicit non-serialized field so that binary serialization
         /// of the instance does not try to write the subscribers.
         /// </summary>
         [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public double Rate
        {
            get { return _rate; }
            set
            {
                // Assigning the value already held raises no notification.
                if (_rate != value)
                {
                    _rate = value;
                    this.OnPropertyChanged("Rate");
                }
            }
        }

        private double _rate = 0.1456;

        public const string Key = "RateSetting";
        private static RateHelper _current;

        public static RateHelper Current
        {
            get
            {
                // Loading runs once, and any read or deserialization failure is swallowed. A fresh
                // instance with the default rate is used instead, and it is not written to disk
                // until Save is called.
                if (_current == null)
                {
                    try
                    {
                        _current = SerializeHelper.Deserialize<RateHelper>(AppUtility.GetSettingFileName(Key), SerializeType.Binary);
                    }
                    catch { }
                    if (_current == null)
                    {
                        _current = new RateHelper();
                    }
                }

                return _current;
            }
        }

        public void Save()
        {
            SerializeHelper.Serialize(this, AppUtility.GetSettingFileName(Key), SerializeType.Binary);
            this.OnPropertyChanged("Rate");
        }
    }
}
