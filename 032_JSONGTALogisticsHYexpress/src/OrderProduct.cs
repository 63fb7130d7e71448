/*
 * Bindable declared-goods line built from a LogisticsProduct2. The constructor copies the SKU,
 * price, remark, properties, trade names and quantity, and turns a missing declared value or
 * weight into 0. Each line gets its own three-entry unit list with the second entry selected.
 * Setters raise PropertyChanged only on a real change. Validation requires a non-blank English
 * customs title. StorageNo and CustomsHsCode are not taken from the product and start null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.HY_express
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private String _skuCode;

        private double unitPrice;

        private string remark;

        private string skuProperties;

        private string storageNo;

        private Double declareValue;
        private Double weight;
        private int quantity;
        private String customsTitleEn;
        private String customsTitleCn;
        private String customsHsCode;

        private System.Collections.ObjectModel.ObservableCollection<MyType> _units;
        private MyType _unit;

        /// <summary>
        /// The product is not null-checked, so a null argument throws NullReferenceException at the
        /// first property read.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            this.SkuCode = product.SkuCode;
            // A missing value becomes 0; a present one is cast to double, so a declared 12.5 stays
            // 12.5. Weight below follows the same rule.
            this.DeclareValue = !product.DeclareValue.HasValue ? 0 : (double)product.DeclareValue.Value;
            this.Weight = !product.DeclareWeight.HasValue ? 0 : (double)product.DeclareWeight.Value;
            this.Quantity = product.Quantity;
            this.CustomsTitleCn = product.TradeNameCn;
            this.CustomsTitleEn = product.TradeNameEn;
            this.SkuProperties = product.SkuProperties;
            this.Remark = product.Remark;
            this.UnitPrice = product.UnitPrice;

            // A fresh list is built per instance, so editing one product's Units never changes
            // another product's list.
            var units = new List<MyType>
            {
                new MyType(){Name="米" , Value = "MTR" },
                new MyType(){Name="件" , Value = "PCE" },
                new MyType(){Name="套" , Value = "SET" },
            };
            Units = new System.Collections.ObjectModel.ObservableCollection<MyType>(units);
            // The second entry, with value "PCE", is preselected. Units must be assigned first
            // because it is indexed here.
            Unit = Units[1];
        }

        public string SkuCode
        {
            get { return _skuCode; }
            set
            {
                if (_skuCode != value)
                {
                    _skuCode = value;
                    OnPropertyChanged("SkuCode");
                }
            }
        }

        public double UnitPrice
        {
            get { return unitPrice; }
            set { 
                if (unitPrice != value)
                {
                    unitPrice = value;
                    OnPropertyChanged("UnitPrice");
                }
            }
        }

        public string Remark
        {
            get { return remark; }
            set
            {
                if (remark != value)
                {
                    remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        public string SkuProperties { get { return skuProperties; } set { if (skuProperties != value) { skuProperties = value; OnPropertyChanged("SkuProperties"); } } }
        public string StorageNo { get { return storageNo; } set { if (storageNo != value) { storageNo = value; OnPropertyChanged("StorageNo"); } } }

        /// <summary>
        /// Doubles are compared exactly, so assigning an identical value raises no event.
        /// </summary>
        public Double DeclareValue { get { return declareValue; } set { if (declareValue != value) { declareValue = value; OnPropertyChanged("DeclareValue"); } } }
        public Double Weight { get { return weight; } set { if (weight != value) { weight = value; OnPropertyChanged("Weight"); } } }
        public int Quantity { get { return quantity; } set { if (quantity != value) { quantity = value; OnPropertyChanged("Quantity"); } } }
        public String CustomsTitleEn { get { return customsTitleEn; } set { if (customsTitleEn != value) { customsTitleEn = value; OnPropertyChanged("CustomsTitleEn"); } } }
        public String CustomsTitleCn { get { return customsTitleCn; } set { if (customsTitleCn != value) { customsTitleCn = value; OnPropertyChanged("CustomsTitleCn"); } } }
        public String CustomsHsCode { get { return customsHsCode; } set { if (customsHsCode != value) { customsHsCode = value; OnPropertyChanged("CustomsHsCode"); } } }

        public System.Collections.ObjectModel.ObservableCollection<MyType> Units { get { return _units; } set { if (_units != value) { _units = value; this.OnPropertyChanged("ObservableCollection"); } } }
        public MyType Unit { get { return _unit; } set { if (_unit != value) { _unit = value; this.OnPropertyChanged("Unit"); } } }

        /// <summary>
        /// Runs the indexer for the validated property CustomsTitleEn and joins non-blank messages
        /// with newlines. It returns an empty string when the line is valid.
        /// </summary>
        public string Error
        {
            get
            {
                string[] validationProperties = new string[] { this["CustomsTitleEn"] };

                return string.Join(Environment.NewLine,
                    from e in validationProperties
                    where !string.IsNullOrWhiteSpace(e)
                    select e);
            }
        }

        /// <summary>
        /// A blank CustomsTitleEn returns the NotNull resource text. Any other column name returns
        /// an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "CustomsTitleEn" && string.IsNullOrWhiteSpace(CustomsTitleEn))
                {
                    return Properties.Resources.NotNull;
                }
                return string.Empty;
            }
        }
    }
}
