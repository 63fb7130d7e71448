/*
 * Wraps one order line item built from a LogisticsProduct2 as bindable properties, each raising
 * PropertyChanged only when its value actually changes, and validates them through IDataErrorInfo.
 * The constructor copies the source data through the property setters, filling a default weight,
 * shortening long remarks and composing the picking text from SKU data. The string indexer checks
 * one named field at a time, and Error collects the indexer's results for the English name,
 * declared value, count, unit price and remark into a single message joined by "、".
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// 订单商品
    /// </summary>
    public class FenrozaOrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Values go through the setters, but no handler can be attached yet, so OnPropertyChanged
        /// raises nothing here; HsCode is not set and stays null.
        /// </summary>
        public FenrozaOrderProduct(LogisticsProduct2 data)
        {
            this.DeclaredValue = data.DeclareValue;
            this.NameCn = data.TradeNameCn;
            this.NameEn = data.TradeNameEn;
            this.UnitPrice = data.UnitPrice;
            this.Unit = data.Unit;
            this.ImageUrl = data.ImageUri;
            this.Count = data.Quantity;
            // A missing declared weight becomes 0.01 rather than 0, so a null DeclareWeight gives
            // Weight 0.01.
            this.Weight = data.DeclareWeight.HasValue ? data.DeclareWeight.Value : 0.01;
            if (!string.IsNullOrWhiteSpace(data.Remark))
            {
                // A remark over 100 characters is cut to its first 99, so a 150-character remark
                // becomes 99 characters and then passes the Remark check; a remark of exactly 100
                // is kept, and a blank remark leaves Remark null.
                this.Remark = data.Remark.Length > 100 ? data.Remark.Substring(0, 99) : data.Remark;
            }
            // The picking text is SKU code, "*", quantity: SkuCode "A1" with Quantity 3 gives
            // "A1*3", and with SkuProperties "red" it becomes "red、A1*3".
            if (string.IsNullOrWhiteSpace(data.SkuProperties))
            {
                this.PeihuoInfo = data.SkuCode + "*" + data.Quantity;
            }
            else
            {
                this.PeihuoInfo = data.SkuProperties + "、" + data.SkuCode + "*" + data.Quantity;
            }
            this.Sku = data.SkuCode;
        }

        private string _sku;
        public string Sku
        {
            get { return _sku; }
            set
            {
                if (_sku != value)
                {
                    _sku = value;
                    this.OnPropertyChanged("Sku");
                }
            }
        }

        /// <summary>
        /// The attribute can only target a field, which is why the event below uses explicit add
        /// and remove accessors over this backing delegate.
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

        /// <summary>
        /// Setters pass their own name as a string literal, so renaming a property means updating
        /// that literal too, or bound views will not refresh for it.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        private string _nameCn;
        public string NameCn
        {
            get { return _nameCn; }
            set
            {
                if (_nameCn != value)
                {
                    _nameCn = value;
                    this.OnPropertyChanged("NameCn");
                }
            }
        }

        private string _nameEn;
        public string NameEn
        {
            get { return _nameEn; }
            set
            {
                if (_nameEn != value)
                {
                    _nameEn = value;
                    this.OnPropertyChanged("NameEn");
                }
            }
        }

        private string _peihuoInfo;
        public string PeihuoInfo
        {
            get { return _peihuoInfo; }
            set
            {
                if (_peihuoInfo != value)
                {
                    _peihuoInfo = value;
                    this.OnPropertyChanged("PeihuoInfo");
                }
            }
        }

        private int _count;
        public int Count
        {
            get { return _count; }
            set
            {
                if (_count != value)
                {
                    _count = value;
                    this.OnPropertyChanged("Count");
                }
            }
        }

        private double? _declareValue;
        public double? DeclaredValue
        {
            get { return _declareValue; }
            set
            {
                // Comparison of nullable values means a change between null and a number also
                // counts as a change and raises the event.
                if (_declareValue != value)
                {
                    _declareValue = value;
                    this.OnPropertyChanged("DeclaredValue");
                }
            }
        }

        private string _hsCode;
        public string HsCode
        {
            get { return _hsCode; }
            set
            {
                if (_hsCode != value)
                {
                    _hsCode = value;
                    this.OnPropertyChanged("HsCode");
                }
            }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    this.OnPropertyChanged("Remark");
                }
            }
        }

        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    this.OnPropertyChanged("Unit");
                }
            }
        }

        private double _unitPrice;
        public double UnitPrice
        {
            get { return _unitPrice; }
            set
            {
                if (_unitPrice != value)
                {
                    _unitPrice = value;
                    this.OnPropertyChanged("UnitPrice");
                }
            }
        }

        private double _weight;
        public double Weight
        {
            get { return _weight; }
            set
            {
                if (_weight != value)
                {
                    _weight = value;
                    this.OnPropertyChanged("Weight");
                }
            }
        }

        private string _imageUrl;
        public string ImageUrl
        {
            get
            {
                return _imageUrl;
            }
            set
            {
                if (_imageUrl != value)
                {
                    _imageUrl = value;
                    this.OnPropertyChanged("ImageUrl");
                }
            }
        }

        /// <summary>
        /// Returns null when every checked field passes, otherwise the messages joined by "、"; for
        /// example a blank NameEn together with Count 0 yields two messages in one string. HsCode,
        /// Unit, Weight and ImageUrl are never checked.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new List<string> { this["NameEn"], this["DeclaredValue"], this["Count"], this["UnitPrice"], this["Remark"] };
                errors.RemoveAll(e => string.IsNullOrEmpty(e));
                if (errors.Count > 0)
                {
                    return string.Join("、", errors);
                }
                return null;
            }
        }


        /// <summary>
        /// Returns an empty string both for a valid field and for any column name not listed, which
        /// Error then drops with IsNullOrEmpty.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "NameEn":
                        if (string.IsNullOrWhiteSpace(this.NameEn))
                        {
                            return "申报英文品名不能为空";
                        }
                        break;
                    case "DeclaredValue":
                        // With DeclaredValue null the lifted comparison null <= 0 is false, so a
                        // missing declared value passes this check.
                        if (this.DeclaredValue <= 0)
                        {
                            return "申报价值必须大于0";
                        }
                        break;
                    // Count must be at least 1, while UnitPrice below only rejects negatives, so a
                    // unit price of 0 passes, unlike a declared value of 0.
                    case "Count":
                        if (this.Count < 1)
                        {
                            return "申报价值必须大于0";
                        }
                        break;
                    case "UnitPrice":
                        if (this.UnitPrice < 0)
                        {
                            return "申报价值必须大于0";
                        }
                        break;
                    case "Remark":
                        // Only a non-blank remark longer than 100 characters fails; items from the
                        // constructor already pass, so this matters when Remark is set later.
                        if (!string.IsNullOrWhiteSpace(this.Remark) && this.Remark.Length > 100)
                        {
                            return "配货备注内容长度不能超过100个字符";
                        }
                        break;
                }
                return string.Empty;
            }
        }
    }
}
