/*
 * Holds a product record together with the nested data attached to it: specifications that each
 * carry their own prices, stock and specification properties, custom name/value pairs, and
 * property lists whose values can hold child properties. The product class raises PropertyChanged
 * only for IsDRP, ErrorCode, ErrorMessage and Subject, and only when the new value differs from
 * the stored one. Its other properties are plain auto-properties that notify nobody. Two static
 * helpers convert a price by dividing or multiplying by the fixed factor 6.20. Two of the
 * remaining classes expose the same PropertyChanged plumbing, and the rest are plain data holders.
 */
using JSON.GTA.ComponentModel;
using JSON.GTA.Utilities;
using JSON.GTA.Verification;
using System;
using System.ComponentModel;

namespace JSON.GTA.Entity
{
    public class DRPProductModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Divides by 6.20 and rounds to two places with Math.Round's default to-even midpoint
        /// rule. For example, 100 gives 16.129... and returns 16.13, while 0.775 gives exactly
        /// 0.125 and returns 0.12, not 0.13.
        /// </summary>
        public static decimal PriceForUSD(decimal price)
        {
            return Math.Round(price / decimal.Parse("6.20"), 2);
        }
        /// <summary>
        /// Multiplies without rounding, so this is not an exact inverse of PriceForUSD: 16.13 gives
        /// 100.0060, not 100.
        /// </summary>
        public static decimal USDForPrice(decimal price)
        {
            return price * decimal.Parse("6.20");
        }

        private bool _isDRP;
        /// <summary>
        /// 是否下载到本地
        /// </summary>
        public bool IsDRP
        {
            get { return _isDRP; }
            set {
                // Comparing first means that assigning the value already held raises nothing, so
                // listeners hear only about real changes; the same pattern guards every notifying
                // setter in this file.
                if (_isDRP != value)
                {
                    _isDRP = value;
                    // The string must match the property name exactly, because listeners filter on
                    // it; a mismatch here stops bound updates without any error.
                    OnPropertyChanged("IsDRP");
                }
            }
        }

        private string _errorCode;
        /// <summary>
        /// 下载错误状态码
        /// </summary>
        public string ErrorCode
        {
            get { return _errorCode; }
            set {
                if (_errorCode != value)
                {
                    _errorCode = value;
                    OnPropertyChanged("ErrorCode");
                }
            }
        }
        private string _errorMessage;
        /// <summary>
        /// 下载错误信息
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }
        public int ID { get; set; }

        public string ProductId { get; set; } // 商品编号

        public string EnterpriseId { get; set; }

        private string subject;
        /// <summary>
        /// 商品标题
        /// </summary>
        [StringValidation("产品标题",1,128, RegexKinds.IsNotChinese)]
        [TranslateAble]
        public string Subject
        {
            get { return subject; }
            set
            {
                // The check compares the raw incoming value with the stored, already cleaned text.
                // A value that differs from the stored one only in what RemoveInvalidCharForSingle
                // strips therefore still passes, stores the same text again and raises Subject a
                // second time.
                if(subject!=value)
                {
                    // The cleaned result, not the argument, is what the getter returns afterwards.
                    subject = StringUtility.RemoveInvalidCharForSingle(value);
                    OnPropertyChanged("Subject");
                }
            }
        }

        public string Image { get; set; } // 商品图片

        public PlatformType PlatformType { get; set; } //商品平台类型

        public string OnlineId { get; set; } //平台ID

        /// <summary>
        /// This product-level stock is separate from each specification's IpmSkuStock, and nothing
        /// here keeps the two in step.
        /// </summary>
        public int IpmSkuStock { get; set; } //评台库存

        /// <summary>
        /// MaxPrice and MinPrice are set independently; nothing in this class derives them from the
        /// specification prices.
        /// </summary>
        public decimal MaxPrice { get; set; } //最高价格

        public decimal MinPrice { get; set; } //最低价格

        public decimal Price { get; set; }  //产品价格

        public string detail { get; set; } //商品描述

        public long CategoryId { get; set; } // 商品类目

        public bool IsBulk { get; set; }//配货是否注意事项标记 2022-05-03

        public int PackageLength { get; set; } //包装长度

        public int PackageWidth { get; set; } //包装宽度

        public int PackageHeight { get; set; } //包装高度

        public decimal GrossWeight { get; set; } //毛重

        public int Unit { get; set; } //单位

        public string SkuCode { get; set; }

        /// <summary>
        /// May be null as well as empty, since nothing here initialises it; callers iterating it
        /// must allow for both.
        /// </summary>
        public ProductSpecification[] ProductSpecifications { get; set; } //商品规格

        public string BrandName { get; set; } //品牌名称

        public string ModelName { get; set; } //型号

        public string EnterpriseName { get; set; }

        public CustomPropertie[] CustomProperties { get; set; } //自定义类目属性

        public ProductPropertyDRP[] ProductPropertyList { get; set; } //商品属性

        /// <summary>
        /// Explicit accessors route subscriptions to the private delegate below, which is the field
        /// that the NonSerialized attribute marks.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Marks the handler list so that formatter-based serialization skips it rather than trying
        /// to serialize subscriber objects along with the model.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the delegate is null, so this check avoids a
            // NullReferenceException when a property changes before anything has bound to the
            // object.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// 自定义类目属性
    /// </summary>
    public class CustomPropertie : INotifyPropertyChanged
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// 商品规格属性
    /// </summary>
    public class ProductSpecification :INotifyPropertyChanged
    {
        /// <summary>
        /// 规格唯一编码
        /// </summary>
        public string SkuCode { get; set; }
        /// <summary>
        /// 规格图片url
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 经销商最低销售价
        /// </summary>
        public decimal DistributorMinSalePrice { get; set; }
        /// <summary>
        /// 采购价
        /// </summary>
        public decimal PurchasePrice { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int IpmSkuStock { get; set; }
        /// <summary>
        /// 属性的集合
        /// </summary>
        public SpecificationProperty[] SpecificationPropertyList { get; set; }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class ProductPropertyDRP
    {
        /// <summary>
        /// 属性id
        /// </summary>
        public String Id { get; set; }
        /// <summary>
        /// 属性名称
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        ///  属性英文名称
        /// </summary>
        public string EName { get; set; }
        /// <summary>
        /// 属性值集合
        /// </summary>
        public ProductPropertyValue[] Values { get; set; }


    }
    public class ProductPropertyValue
    {
        /// <summary>
        /// 属性值Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 属性值名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 属性值英文名称
        /// </summary>
        public string EName { get; set; }
        /// <summary>
        /// 是否自定义属性值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 类目属性列表。
        /// 如果所选的属性值为枚举型，则该属性值下包含一个或多个子属性。
        /// 该结构表述属性对象
        /// </summary>
        public ProductProperty[] ChildProperties { get; set; }

    }
    /// <summary>
    /// 规格属性
    /// </summary>
    public class SpecificationProperty
    {
        /// <summary>
        /// 属性id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 属性英文名称
        /// </summary>
        public string EName { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public SpecificationPropertyValue[] Values { get; set; }
    }


    public class SpecificationPropertyValue
    {
        /// <summary>
        /// 属性值id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 属性值名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 属性值英文名称
        /// </summary>
        public string EName { get; set; }
        /// <summary>
        /// 汉文自定义属性值
        /// </summary>
        public string CustomName { get; set; }
    }
}
