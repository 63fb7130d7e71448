/*
 * One declared product of an order, copied from a LogisticsProduct2 and edited through bindings.
 * Each editable setter raises PropertyChanged only when the value actually changes. IDataErrorInfo
 * validates EnName, Count and Amount per column, and Error joins the non-empty messages. Unit
 * defaults to "EA", and the allowed codes are listed in UnitDic, keyed by display label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.Logistics;

namespace JSON.GTA.Logistics.DalviTia
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// A new dictionary per product. UnitDic returns this same instance, so a change made
        /// through either one is seen by both.
        /// </summary>
        public Dictionary<string, string> _unitDic
            = new Dictionary<string, string>(){ { "单个" ,"EA"},{"米","MT" },{"打","DZN"},{"公斤","KG"},{"双","PR"},{"套","SET"}, {"件","PEC"} };

        /// <summary>
        /// 默认的单位
        /// </summary>
        string _unit = "EA";

        public OrderProduct(LogisticsProduct2 product)
        {
            EnName = product.TradeNameEn;
            CnName = product.TradeNameCn;
            Count = product.Quantity;
            SKU = product.SkuCode;
            // When no declared value exists, Amount stays 0, which the Amount rule reports as an
            // error.
            if (product.DeclareValue.HasValue)
            {
                Amount = product.DeclareValue.Value;
            }
            ProId = product.ProductId;
            ImageUrl = product.ImageUri;
            Remark = product.Remark;
            // HScode is filled from the same source field as SKU.
            HScode = product.SkuCode;
        }

        /// <summary>
        /// 单位列表
        /// </summary>
        public Dictionary<string, string> UnitDic
        {
            get { return _unitDic; }
        }

        public string Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        /// <summary>
        /// field: targets the compiler-generated field, keeping subscribed handlers out of binary
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Plain auto-property that raises no change notification, unlike the others.
        /// </summary>
        public string ProId { get; set; }

        string sku;
        /// <summary>
        /// 产品sku
        /// </summary>
        public string SKU
        {
            get { return sku; }
            set
            {
                if (sku != value)
                {
                    sku = value;
                    OnPropertyChanged("SKU");
                }
            }
        }

        string _hscode;
        /// <summary>
        /// 海关编码
        /// </summary>
        public string HScode
        {
            get
            {
                return _hscode;
            }
            set
            {
                if (_hscode != value)
                {
                    _hscode = value;
                    OnPropertyChanged("HScode");
                }
            }
        }

        string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        string cnName;
        /// <summary>
        /// 中文名。
        /// </summary>
        public string CnName
        {
            get { return cnName; }
            set
            {
                if (cnName != value)
                {
                    cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }

        string _name;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string EnName
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("EnName");
                }
            }
        }

        int _count;
        /// <summary>
        /// 件数
        /// </summary>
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

        string _imageUrl;
        /// <summary>
        /// 商品图片
        /// </summary>
        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                if (_imageUrl != value)
                {
                    _imageUrl = value;
                    OnPropertyChanged("ImageUrl");
                }
            }
        }

        double _amount;
        /// <summary>
        /// 报关单价
        /// </summary>
        public double Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                if (_amount != value)
                {
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }

        /// <summary>
        /// Example: a blank EnName with Count 0 and Amount 5 gives two messages on separate lines.
        /// When everything is valid the result is an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                var error = new[]{
                    this["EnName"],this["Count"],this["Amount"]
                };
                return string.Join(Environment.NewLine, error.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Column validation used by bindings. Any name other than the three checked here returns
        /// an empty string, meaning valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "EnName":
                        if (string.IsNullOrWhiteSpace(EnName)) return "产品英文品名不能为空！";
                        break;
                    case "Count":
                        if (Count < 1) return "产品数量不能小于1";
                        break;
                    case "Amount":
                        // Zero is also rejected, so a price must be strictly positive.
                        if (Amount <= 0) return "产品单价不能小于0";
                        break;
                    default: break;
                }
                return string.Empty;
            }
        }

    }
}
