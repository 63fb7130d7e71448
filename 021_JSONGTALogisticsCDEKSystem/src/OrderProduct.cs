/*
 * A bindable customs declaration row built from a LogisticsProduct2 and shown in the CustomsInfo
 * list. The constructor fills in defaults for a missing weight or value, rounds them, scales the
 * value by the current franchise's Rate and multiplies the weight by 1000. Helper.Company must
 * therefore be set to a listed franchise first. Each property raises PropertyChanged only when its
 * value really changes, and IDataErrorInfo reports a blank Name or SkuCode to WPF validation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics.CDEKSystem.Properties;

namespace JSON.GTA.Logistics.CDEKSystem
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        public OrderProduct(LogisticsProduct2 product)
        {
            this.Name = product.TradeNameEn;
            this.CnName = product.TradeNameCn;
            this.Count = product.Quantity;
            // A missing weight defaults to 0.1; a given weight is rounded to three decimals, so
            // 0.12345 becomes 0.123.
            this.Weight = product.DeclareWeight.HasValue ? Math.Round(Convert.ToDouble(product.DeclareWeight), 3) : 0.1d;//重量取3位
            // A missing declared value defaults to 2, and that default is still multiplied by Rate
            // on the next line.
            this.Amount = product.DeclareValue.HasValue ? Math.Round(Convert.ToDouble(product.DeclareValue), 10) : 2;
            // GetCDEKBusiness returns null for a franchise missing from CDEKBusinesses, and
            // construction then throws here. Example: a declared value of 10 with a Rate of 5
            // gives an Amount of 50.
            this.Amount *= Helper.GetCDEKBusiness().Rate;
            //换算成g
            this.Weight = this.Weight * 1000;
            this.SkuCode = product.SkuCode;
            this.SkuProperties = product.SkuProperties;
        }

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

        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Each setter compares before assigning, so setting the same value raises no
                // notification.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        int _count;
        public int Count
        {
            get { return _count; }
            set
            {
                if (_count != value)
                {
                    _count = value;
                    OnPropertyChanged("Count");
                }
            }
        }
        double _weight;
        public double Weight
        {
            get { return _weight; }
            set
            {
                // An exact double comparison: any difference, however small, raises a
                // notification.
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }
        string _cnName;
        public string CnName
        {
            get { return _cnName; }
            set
            {
                if (_cnName != value)
                {
                    _cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }
        double _amount;
        public double Amount
        {
            get { return _amount; }
            set
            {
                if (_amount != value)
                {
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }

        public string SkuProperties
        {
            get
            {
                return _skuProperties;
            }
            set
            {
                if (_skuProperties != value)
                {
                    _skuProperties = value;
                    OnPropertyChanged("SkuProperties");
                }
            }
        }

        public string SkuCode
        {
            get
            {
                return this._skuCode;
            }
            set
            {
                if (_skuCode != value)
                {
                    _skuCode = value;
                    OnPropertyChanged("SkuCode");
                }
            }
        }
        string _skuProperties;
        string _skuCode;

        /// <summary>
        /// Joins the Name and SkuCode messages with newlines and drops empty ones; an empty result
        /// means the row is valid.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new string[]
				{
					this["Name"],
					this["SkuCode"]
				};
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }


        /// <summary>
        /// Returns a message only for a blank Name or SkuCode; a filled field or any other column
        /// name gives an empty string, which WPF reads as no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name":
                        if (string.IsNullOrWhiteSpace(this.Name))
                        {
                            return string.Format("申报名称{0}", Resources.NotNull);
                        }
                        break;
                    case "SkuCode":
                        if (string.IsNullOrWhiteSpace(this.SkuCode))
                        {
                            return string.Format("SkuCode{0}", Resources.NotNull);
                        }
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }
    }
}
