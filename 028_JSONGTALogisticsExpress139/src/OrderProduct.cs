/*
 * Holds one product line of an order in an editable, bindable form. The constructor copies fields
 * from a LogisticsProduct2 and fills in a weight of 0.1 and a declared value of 2 when those are
 * missing. Every property setter raises PropertyChanged only when the value actually changes,
 * which keeps bound views in step without redundant updates. Validation through IDataErrorInfo
 * requires the English and Chinese names and checks no other field.
 */
using System.Linq;
using System.Collections.Generic;
using JSON.GTA.Entity;
using JSON.GTA.Logistics.Express139.Properties;
using System.ComponentModel;
namespace JSON.GTA.Logistics.Express139
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        // 英文品名
        string _enName;
        // 俄文品名
        string _ruName;
        // 中文品名
        string _cnName;
        // 产品数量
        int _count;
        // 产品单位
        string _unit;
        // 产品重量
        double _weigth;
        // 申报价值
        double _delcareValue;
        // 产地
        string _origin;
        // 描述
        string _description;
        // 税号
        string _taxationID;
        // 产品SKU
        string _sku;
        // SKU属性
        string _skuProperty;
        // 标题
        string _title;
        // 图片地址
        string _imagUrl;
        double wweight { get; set; }
        double ddeclarevalue { get; set; }

        /// <summary>
        /// Marks the event's backing field as not serialized, so subscribed handlers are left out
        /// by formatters that honor this attribute.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// PropertyChanged is null while nothing is subscribed, which is why it is checked first.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Values go through the setters, so change events are raised, but nothing can be
        /// subscribed yet during construction. RuName, Unit, Origin, Description and TaxationID are
        /// not copied and start as null.
        /// </summary>
        public OrderProduct(LogisticsProduct2 data)
        {
            this.CnName = data.TradeNameCn;
            this.EnName = data.TradeNameEn;
            this.Count = data.Quantity;
            // A missing DeclareWeight becomes 0.1, while a supplied 0.5 stays 0.5; the declared
            // value defaults to 2 the same way.
            this.Weigth = !data.DeclareWeight.HasValue ? 0.1 : data.DeclareWeight.Value;
            this.DelcareValue = !data.DeclareValue.HasValue ? 2 : data.DeclareValue.Value;
            this.Sku = data.SkuCode;
            this.Title = data.Title;
            this.ImagUrl = data.ProductUrl;
            this.SkuProperty = data.SkuProperties;
        }

        public string EnName
        {
            get { return _enName; }
            set
            {
                // Equal values are skipped so bindings are not notified of writes that change
                // nothing. Strings are compared by content, and each setter below follows the same
                // pattern.
                if (this._enName != value)
                {
                    this._enName = value;
                    OnPropertyChanged("EnName");
                }
            }
        }
        public string RuName
        {
            get { return _ruName; }
            set
            {
                if (this._ruName != value)
                {
                    this._ruName = value;
                    OnPropertyChanged("RuName");
                }
            }
        }
        public string CnName
        {
            get { return _cnName; }
            set
            {
                if (this._cnName != value)
                {
                    this._cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }
        public int Count
        {
            get { return _count; }
            set
            {
                if (this._count != value)
                {
                    this._count = value;
                    OnPropertyChanged("Count");
                }
            }
        }
        public string Unit
        {
            get { return _unit; }
            set
            {
                if (this._unit != value)
                {
                    this._unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }
        public double Weigth
        {
            get { return _weigth; }
            set
            {
                // The double comparison is exact, so even a tiny rounding difference counts as a
                // change and raises the event.
                if (this._weigth != value)
                {
                    this._weigth = value;
                    OnPropertyChanged("Weigth");
                }
            }
        }
        public double DelcareValue
        {
            get { return _delcareValue; }
            set
            {
                if (this._delcareValue != value)
                {
                    this._delcareValue = value;
                    OnPropertyChanged("DelcareValue");
                }
            }
        }
        public string Origin
        {
            get { return _origin; }
            set
            {
                if (this._origin != value)
                {
                    this._origin = value;
                    OnPropertyChanged("Origin");
                }
            }
        }
        public string Description
        {
            get { return _description; }
            set
            {
                if (this._description != value)
                {
                    this._description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        public string TaxationID
        {
            get { return _taxationID; }
            set
            {
                if (this._taxationID != value)
                {
                    this._taxationID = value;
                    OnPropertyChanged("TaxationID");
                }
            }
        }
        public string Sku
        {
            get { return _sku; }
            set
            {
                if (this._sku != value)
                {
                    this._sku = value;
                    OnPropertyChanged("Sku");
                }
            }
        }
        public string SkuProperty
        {
            get { return _skuProperty; }
            set
            {
                if (this._skuProperty != value)
                {
                    this._skuProperty = value;
                    OnPropertyChanged("SkuProperty");
                }
            }
        }
        public string Title
        {
            get { return _title; }
            set
            {
                if (this._title != value)
                {
                    this._title = value;
                    OnPropertyChanged("Title");
                }
            }
        }
        public string ImagUrl
        {
            get { return _imagUrl; }
            set
            {
                if (this._imagUrl != value)
                {
                    this._imagUrl = value;
                    OnPropertyChanged("ImagUrl");
                }
            }
        }

        /// <summary>
        /// Joins the non-blank indexer messages for EnName and CnName with newlines. The result is
        /// empty when both names are filled and has two lines when both are blank.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Join(System.Environment.NewLine, new List<string> { 
                    this["EnName"], this["CnName"] }.Where(e => !string.IsNullOrWhiteSpace(e)).ToArray());
            }
        }

        /// <summary>
        /// For a blank EnName or CnName, returns a message made of the Chinese field label followed
        /// by Resources.NotNull. Any other column name, or a filled name, returns an empty string,
        /// which WPF binding validation reads as no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EnName":
                        if (string.IsNullOrWhiteSpace(this.EnName))
                            return "英文品名" + Resources.NotNull;
                        break;
                    case "CnName":
                        if (string.IsNullOrWhiteSpace(this.CnName))
                            return "中文品名" + Resources.NotNull;
                        break;
                }
                return string.Empty;
            }
        }
    }
}
