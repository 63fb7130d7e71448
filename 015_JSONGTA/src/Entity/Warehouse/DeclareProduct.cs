/*
 * Declared product line for a warehouse order that supports data binding, per-field validation and
 * JSON round-tripping. Setters store a value and raise PropertyChanged only when it changes. The
 * IDataErrorInfo indexer checks five fields against fixed ranges, and Error gathers the messages
 * for those five into one newline-separated string. The static Serialize and Deserialize map
 * between product arrays and JSON through SerializeHelper, and both turn null or empty input into
 * null. Data-contract markings choose which members are written; ImageUrl is not marked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using JSON.GTA.Utilities;

namespace JSON.GTA.Entity.Warehouse
{
    [DataContract]
    public class DeclareProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// IsCurrentOrder is stored as given; nothing in this class reads it.
        /// </summary>
        public DeclareProduct(long productId, bool isCurrentOrder)
        {
            this.ProductId = productId;
            this.IsCurrentOrder = isCurrentOrder;
        }

        /// <summary>
        /// Leaves every value at its default. ProductNum 0, ProductDeclareAmount 0 and
        /// ProductWeight 0 therefore all fail their range checks, and both category texts report as
        /// required until set.
        /// </summary>
        public DeclareProduct()
        {
        }
        #region 基础属性
        [DataMember]
        public long ProductId { get; set; }

        [DataMember]
        public bool IsCurrentOrder { get; set; }

        [DataMember]
        private string _categoryCnDesc;
        public string CategoryCnDesc
        {
            get { return _categoryCnDesc; }
            set
            {
                if (_categoryCnDesc != value)
                {
                    _categoryCnDesc = value;
                    OnPropertyChanged("CategoryCnDesc");
                }
            }
        }

        /// <summary>
        /// Neither this field nor its property has [DataMember], so a data-contract serializer
        /// leaves the image URL out.
        /// </summary>
        private string _imageUrl;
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

        [DataMember]
        private string _categoryEnDesc;
        public string CategoryEnDesc
        {
            get { return _categoryEnDesc; }
            set
            {
                if (_categoryEnDesc != value)
                {
                    _categoryEnDesc = value;
                    OnPropertyChanged("CategoryEnDesc");
                }
            }
        }

        [DataMember]
        private int _productNum;
        [DataMember]
        public int ProductNum
        {
            get { return _productNum; }
            set
            {
                if (_productNum != value)
                {
                    _productNum = value;
                    OnPropertyChanged("ProductNum");
                }
            }
        }

        private double _productDeclareAmount;
        [DataMember]
        public double ProductDeclareAmount
        {
            get { return _productDeclareAmount; }
            set
            {
                if (_productDeclareAmount != value)
                {
                    _productDeclareAmount = value;
                    OnPropertyChanged("ProductDeclareAmount");
                }
            }
        }

        private double _productWeight;
        [DataMember]
        public double ProductWeight
        {
            get { return _productWeight; }
            set
            {
                // A NaN value never compares equal, so assigning NaN always enters this branch,
                // stores 0 and raises the event again even when the weight is already 0.
                if (_productWeight != value)
                {
                    // NaN is coerced to 0, which then fails the 0.001 lower bound of the
                    // ProductWeight check.
                    if (Double.IsNaN(value))
                        _productWeight = 0;
                    else
                        _productWeight = value;
                    OnPropertyChanged("ProductWeight");
                }
            }
        }

        private bool _isContainsBattery;
        [DataMember]
        public bool IsContainsBattery
        {
            get { return _isContainsBattery; }
            set
            {
                if (_isContainsBattery != value)
                {
                    _isContainsBattery = value;
                    OnPropertyChanged("IsContainsBattery");
                }
            }
        }
        private bool _isBreakable;
        [DataMember]
        public bool IsBreakable
        {
            get { return _isBreakable; }
            set
            {
                if (_isBreakable != value)
                {
                    _isBreakable = value;
                    OnPropertyChanged("IsBreakable");
                }
            }
        }
        private bool _isAneroidMarkup;
        [DataMember]
        public bool IsAneroidMarkup
        {
            get { return _isAneroidMarkup; }
            set
            {
                if (_isAneroidMarkup != value)
                {
                    _isAneroidMarkup = value;
                    OnPropertyChanged("IsAneroidMarkup");
                }
            }
        }
        private bool _isOnlyBattery;
        [DataMember]
        public bool IsOnlyBattery
        {
            get { return _isOnlyBattery; }
            set
            {
                if (_isOnlyBattery != value)
                {
                    _isOnlyBattery = value;
                    OnPropertyChanged("IsOnlyBattery");
                }
            }
        }
        private string _hsCode;
        [DataMember]
        public string HsCode
        {
            get { return _hsCode; }
            set
            {
                if (_hsCode != value)
                {
                    _hsCode = value;
                    OnPropertyChanged("HsCode");
                }
            }
        }
        private string _storeCode;
        [DataMember]
        public string StoreCode
        {
            get { return _storeCode; }
            set
            {
                if (_storeCode != value)
                {
                    _storeCode = value;
                    OnPropertyChanged("StoreCode");
                }
            }
        }

        #endregion 基础属性

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Kept out of serialization. With explicit accessors, the attribute sits on the delegate
        /// field itself.
        /// </summary>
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
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region 错误验证

        /// <summary>
        /// Runs the indexer over the five checked names in a fixed order and joins the non-blank
        /// messages with Environment.NewLine. With valid categories, ProductNum 0 and ProductWeight
        /// 20, it returns the ProductNum range message, a newline, then the ProductWeight range
        /// message. An all-valid product gives an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                string[] propNames = new string[] { "CategoryEnDesc", "CategoryCnDesc", "ProductNum", "ProductDeclareAmount", "ProductWeight" };
                IEnumerable<string> strings = from p in propNames
                                              select this[p];
                IEnumerable<string> notEmptyStrings = from e in strings
                                                      where !string.IsNullOrWhiteSpace(e)
                                                      select e;
                return string.Join(Environment.NewLine, notEmptyStrings);
            }
        }

        /// <summary>
        /// Returns the message for the first failed rule of the named field. It returns an empty
        /// string when the field passes or when the name is not one of the five checked here.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "CategoryEnDesc":
                        // A blank description reports as required before the length limit is
                        // tested. The English text may be up to 60 characters and the Chinese text
                        // up to 20.
                        if (string.IsNullOrWhiteSpace(CategoryEnDesc))
                            return RSEntity.WarehouseDeclareProductCategoryEnDescRequired;
                        else if (CategoryEnDesc.Length > 60)
                            return RSEntity.WarehouseDeclareProductCategoryEnDescRange;
                        break;
                    case "CategoryCnDesc":
                        if (string.IsNullOrWhiteSpace(CategoryCnDesc))
                            return RSEntity.WarehouseDeclareProductCategoryCnDescRequired;
                        else if (CategoryCnDesc.Length > 20)
                            return RSEntity.WarehouseDeclareProductCategoryCnDescRange;
                        break;
                    case "ProductNum":
                        // Bounds are inclusive: 1 and 999 pass, while 0 and 1000 fail.
                        if (ProductNum < 1 || ProductNum > 999)
                            return RSEntity.WarehouseDeclareProductProductNumRange;
                        break;
                    case "ProductDeclareAmount":
                        // The amount has an inclusive range of 0.01 to 10000, so 0.005 fails and
                        // 0.01 passes.
                        if (ProductDeclareAmount < 0.01 || ProductDeclareAmount > 10000)
                            return RSEntity.WarehouseDeclareProductDeclareAmountRange;
                        break;
                    case "ProductWeight":
                        // The weight has an inclusive range of 0.001 to 15, so 0.0005 fails and 15
                        // passes.
                        if (ProductWeight < 0.001 || ProductWeight > 15)
                            return RSEntity.WarehouseDeclareProductProductWeightRange;
                        break;
                }
                return string.Empty;
            }
        }
        #endregion

        #region Serialize and Deserialize

        public static string Serialize(DeclareProduct[] products)
        {
            // A null or empty array gives null rather than an empty JSON array. An empty list
            // therefore comes back from Deserialize as null, not as an empty array.
            if (products == null || products.Length == 0)
                return null;
            return SerializeHelper.Serialize(products, SerializeType.Json);
        }

        public static DeclareProduct[] Deserialize(string jsonString)
        {
            // Null, empty or whitespace input returns null without calling the helper.
            if (string.IsNullOrWhiteSpace(jsonString))
                return null;
            return SerializeHelper.DeserializeString<DeclareProduct[]>(jsonString, SerializeType.Json);
        }

        #endregion
    }
}
