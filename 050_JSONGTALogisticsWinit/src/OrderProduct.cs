/*
 * Editable product line of an order, bound to the UI. Its three properties raise PropertyChanged
 * only when the value actually changes. IDataErrorInfo reports a message for an empty SkuCode or a
 * DeclareQuantity below 1. The constructor copies a LogisticsProduct2, mapping its Remark into
 * Specification.
 */
using JSON.GTA;
using JSON.GTA.Logistics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Winit
{
    /// <summary>
    /// 产品清单
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// NonSerialized keeps subscribed handlers out of serialization; the event below uses
        /// explicit accessors over this field so that the attribute covers the handler storage.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._propertyChanged += value; }
            remove { this._propertyChanged -= value; }
        }
        protected void OnPropertyChanged(String propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 商家编码
        /// 不能为空
        /// </summary>
        public String SkuCode
        {
            get
            {
                return this._skuCode;
            }
            set
            {
                // The setters compare first, so assigning an equal value, as batch edits often do,
                // raises no notification.
                if (this._skuCode != value)
                {
                    this._skuCode = value;
                    this.OnPropertyChanged("SkuCode");
                }
            }
        }
        /// <summary>
        /// 产品规则
        /// </summary>
        public String Specification
        {
            get
            {
                return this._specification;
            }
            set
            {
                if (this._specification != value)
                {
                    this._specification = value;
                    this.OnPropertyChanged("Specification");
                }
            }
        }


        /// <summary>
        /// 产品数量
        /// 必须大于0
        /// </summary>
        public Int32 DeclareQuantity
        {
            get
            {
                return this._declareQuantity;
            }
            set
            {
                if (this._declareQuantity != value)
                {
                    this._declareQuantity = value;
                    this.OnPropertyChanged("DeclareQuantity");
                }
            }
        }

        private String _specification;
        private String _skuCode;
        private Int32 _declareQuantity;

        /// <summary>
        /// Runs before any handler can subscribe, so the setter notifications here reach nobody.
        /// </summary>
        public OrderProduct(LogisticsProduct2 source)
        {
            this.SkuCode = source.SkuCode;
            this.DeclareQuantity = source.Quantity;
            this.Specification = source.Remark;
        }

        /// <summary>
        /// Collects the messages for DeclareQuantity and then SkuCode, drops empty ones and joins
        /// the rest with "、". For example, an empty code and a quantity of 0 give both messages in
        /// that order. Returns null when both are valid.
        /// </summary>
        public String Error
        {
            get
            {
                var listcolumns = new List<String>(new[]
                {
                    this["DeclareQuantity"],
                    this["SkuCode"]
                });
                listcolumns.RemoveAll(e => string.IsNullOrEmpty(e));
                if (listcolumns.Count > 0)
                {
                    return String.Join("、", listcolumns);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns String.Empty rather than null for a valid or unknown column, and Error filters
        /// that out. A whitespace-only SkuCode passes the IsNullOrEmpty check.
        /// </summary>
        public String this[String columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "SkuCode":
                        if (string.IsNullOrEmpty(this.SkuCode))
                        {
                            return "商家编码不能为空";
                        }
                        break;
                    case "DeclareQuantity":
                        if (this.DeclareQuantity <= 0)
                        {
                            return String.Format(Formats.GreaterThanZero, Keywords.DeclareQuantity);
                        }
                        break;
                    default:
                        break;

                }
                return String.Empty;
            }
        }
    }
}
