/*
 * Pairs a fixed source country string with a chosen service country. Bindings are notified when
 * the choice changes, and a validation message is reported until a target is picked.
 */
using System;
using System.ComponentModel;
using JSON.GTA.Logistics.SFC.Service;

namespace JSON.GTA.Logistics.SFC
{
    public class SFCCountryMapping : INotifyPropertyChanged, IDataErrorInfo
    {
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Set once by the constructor and read-only from outside.
        /// </summary>
        public string Source { get; private set; }

        private country _target;
        public country Target
        {
            get { return _target; }
            set
            {
                // Assigning a value that compares equal raises no notification.
                if (_target != value)
                {
                    _target = value;
                    OnPropertyChanged("Target");
                }
            }
        }

        public SFCCountryMapping(string source)
        {
            this.Source = source;
        }

        /// <summary>
        /// Mirrors the Target check, so the object counts as valid exactly when a target is chosen.
        /// </summary>
        public string Error
        {
            get
            {
                return this["Target"];
            }
        }

        /// <summary>
        /// Only the Target column is checked; any other name is reported as valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Target" && Target == null)
                    return "请选择对应的国家";
                return String.Empty;
            }
        }
    }
}
