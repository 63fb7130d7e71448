/*
 * Editable product line of a shipping order, built from a LogisticsProduct2 and bound to the UI.
 * Each property setter stores its backing field and raises PropertyChanged only when the value
 * actually differs. IDataErrorInfo reports a required-field message for the English and Chinese
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using JSON.GTA.Logistics.Szyys.Properties;

namespace JSON.GTA.Logistics.Szyys
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Marked NonSerialized so that serializers honouring the attribute skip the subscriber
        /// list.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        #region 字段
        private string _enName;
        private string _cnName;
        private string _hsCode;
        private int _count;
        private string _unit;
        private double _weigth;
        private double _delcareValue;
        private string _origin;
        private string _description;
        private string _taxationID;
        private string _sku;
        private string _title;
        private string _imagUrl; //图片链接
        #endregion
        #region INotifyPropertyChanged 成员
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name; the name must match the public property
        /// exactly for WPF bindings to refresh.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Copies the source product through the property setters, so each assigned value also
        /// raises a notification. A missing declared weight or value falls back to a default: a
        /// product with DeclareWeight null and DeclareValue 5.0 gets Weigth 0.1 and DelcareValue
        /// 5.0. HsCode, Unit, Origin, Description and TaxationID are not filled here and stay null.
        /// </summary>
        public OrderProduct(LogisticsProduct2 data)
        {
            this.CnName = data.TradeNameCn;
            this.EnName = data.TradeNameEn;
            this.Count = data.Quantity;
            this.Weigth = data.DeclareWeight.HasValue?data.DeclareWeight.Value:0.1;
            this.DelcareValue = data.DeclareValue.HasValue ? data.DeclareValue.Value : 2;
            this.Sku = data.SkuCode;
            this.Title = data.Title;
            this.ImagUrl = data.ImageUri;
        }



        #region OrderProduct属性
        private double wweight { get; set; }
        private double ddeclarevalue { get; set; }


        public string EnName
        {
            get { return _enName; }
            // Setters compare with the stored value first, so assigning the same value again
            // raises no notification.
            set { if (_enName != value) { _enName = value; OnPropertyChanged("EnName"); } }
        }

        public string CnName
        {
            get { return _cnName; }
            set { if (_cnName != value) { _cnName = value; OnPropertyChanged("CnName"); } }
        }

        public string HsCode
        {
            get { return _hsCode; }
            set { if (_hsCode != value) { _hsCode = value; OnPropertyChanged("HsCode"); } }
        }

        /// <summary>
        /// Count is copied from Quantity in the constructor, and no range check is applied, so a
        /// zero or negative quantity passes through unchanged.
        /// </summary>
        public int Count
        {
            get { return _count; }
            set { if (_count != value) { _count = value; OnPropertyChanged("Count"); } }
        }

        public string Unit
        {
            get { return _unit; }
            set { if (_unit != value) { _unit = value; OnPropertyChanged("Unit"); } }
        }

        public double Weigth
        {
            get { return _weigth; }
            set { if (_weigth != value) { _weigth = value; OnPropertyChanged("Weigth"); } }
        }

        public double DelcareValue
        {
            get { return _delcareValue; }
            set { if (_delcareValue != value) { _delcareValue = value; OnPropertyChanged("DelcareValue"); } }
        }

        public string Origin
        {
            get { return _origin; }
            set { if (_origin != value) { _origin = value; OnPropertyChanged("Origin"); } }
        }

        public string Description
        {
            get { return _description; }
            set { if (_description != value) { _description = value; OnPropertyChanged("Description"); } }
        }

        public string TaxationID
        {
            get { return _taxationID; }
            set { if (_taxationID != value) { _taxationID = value; OnPropertyChanged("TaxationID"); } }
        }

        public string Sku
        {
            get { return _sku; }
            set { if (_sku != value) { _sku = value; OnPropertyChanged("Sku"); } }
        }

        public string Title
        {
            get { return _title; }
            set { if (_title != value) { _title = value; OnPropertyChanged("Title"); } }
        }

        public string ImagUrl
        {
            get { return _imagUrl; }
            set { if (_imagUrl != value) { _imagUrl = value; OnPropertyChanged("ImagUrl"); } }
        }
        #endregion

        #region IDataErrorInfo 成员

        /// <summary>
        /// Aggregates errors for the whole object, but only the EnName check feeds it; a blank
        /// CnName shows on its own field yet does not appear here. Example: an EnName of "  " gives
        /// the NotNull resource text, while a valid EnName gives an empty string, because blank
        /// messages are filtered out before joining.
        /// </summary>
        public string Error
        {

            get
            {
                List<string> errors = new List<string>();
                errors.Add(this["EnName"]);
                return string.Join(System.Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Per-field validation used by bindings: EnName and CnName must be non-blank. Any other
        /// column name, including an unknown one, yields an empty string, meaning no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EnName":
                        if (string.IsNullOrWhiteSpace(this.EnName))
                            return Properties.Resources.NotNull;
                        break;
                    case "CnName":
                        if (string.IsNullOrWhiteSpace(this.CnName))
                            return Properties.Resources.NotNull;
                        break;
                }
                return string.Empty;
            }
        }
        #endregion
    }
}
