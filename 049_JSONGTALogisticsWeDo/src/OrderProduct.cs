/*
 * Customs-declaration product of an order, built from a LogisticsProduct2 and meant for data
 * binding and serialization. The constructor copies the source's identifiers, names, count, unit,
 * declared value and weight, image and remark. CnName, EnName, Count, DelcareValue, DelcareWeigth
 * and CurrencyCode raise PropertyChanged when they change, while the remaining auto-properties do
 * not notify.
 */
using System;
using System.ComponentModel;

namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// 订单中的报关产品
    /// </summary>
    [Serializable]
    public class OrderProduct : INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target applies NonSerialized to the compiler-generated delegate field behind
        /// the event; without it, binary serialization would also try to serialize every attached
        /// handler.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached; otherwise passes the property name so bound
        /// views refresh only that property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 由店铺订单的产品生成；没有申报价值、重量时为 0
        /// </summary>
        public OrderProduct(LogisticsProduct2 source)
        {
            // Assignments go through the notifying setters, but no handler can be attached yet, so
            // nothing is raised during construction. Origin, HsCode and CurrencyCode are not
            // copied and stay null until set.
            this.OrderId = source.OrderId;
            this.ProductId = source.ProductId;
            this.Sku = source.SkuCode;
            this.SkuProperties = source.SkuProperties;
            this.CnName = source.TradeNameCn;
            this.EnName = source.TradeNameEn;
            this.Count = source.Quantity;
            this.Unit = source.Unit;
            // GetValueOrDefault turns a missing value into 0.0, so DelcareWeigth starts as 0
            // rather than null even though its type allows null.
            this.DelcareValue = source.DeclareValue.GetValueOrDefault();
            this.DelcareWeigth = source.DeclareWeight.GetValueOrDefault();
            this.ImagUrl = source.ImageUri;
            this.Description = source.Remark;
        }

        public string OrderId { get; set; }

        public string ProductId { get; set; }

        /// <summary>
        /// 商品SKU编号
        /// </summary>
        public string Sku { get; set; }

        public string SkuProperties { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImagUrl { get; set; }

        /// <summary>
        /// 英文详细描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 产地
        /// </summary>
        public string Origin { get; set; }

        /// <summary>
        /// 海关编码
        /// </summary>
        public string HsCode { get; set; }

        /// <summary>
        /// 数量单位
        /// </summary>
        public string Unit { get; set; }

        private string _cnName;
        /// <summary>
        /// 中文报关名称
        /// </summary>
        public string CnName
        {
            get { return _cnName; }
            set
            {
                // String != compares contents, so assigning an equal string raises no event.
                if (_cnName != value)
                {
                    _cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }

        private string _enName;
        /// <summary>
        /// 英文报关名称
        /// </summary>
        public string EnName
        {
            get { return _enName; }
            set
            {
                if (_enName != value)
                {
                    _enName = value;
                    OnPropertyChanged("EnName");
                }
            }
        }

        private int _count;
        /// <summary>
        /// 数量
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

        private double _delcareValue;
        /// <summary>
        /// 申报价值
        /// </summary>
        public double DelcareValue
        {
            get { return _delcareValue; }
            set
            {
                if (_delcareValue != value)
                {
                    _delcareValue = value;
                    OnPropertyChanged("DelcareValue");
                }
            }
        }

        private double? _delcareWeigth;
        /// <summary>
        /// 申报重量
        /// </summary>
        public double? DelcareWeigth
        {
            get { return _delcareWeigth; }
            set
            {
                // Nullable comparison treats null and 0 as different, so changing from 0 to null
                // raises PropertyChanged.
                if (_delcareWeigth != value)
                {
                    _delcareWeigth = value;
                    OnPropertyChanged("DelcareWeigth");
                }
            }
        }

        private string _currencyCode;
        /// <summary>
        /// 申报币种（随订单币种）
        /// </summary>
        public string CurrencyCode
        {
            get { return _currencyCode; }
            set
            {
                if (_currencyCode != value)
                {
                    _currencyCode = value;
                    OnPropertyChanged("CurrencyCode");
                }
            }
        }
    }
}
