/*
 * Holds one declared product line of a shipment, copied from a LogisticsProduct2, and exposes it
 * for editing with change notification and per-field validation. Each setter raises
 * PropertyChanged only when the new value differs from the stored one. The string indexer checks
 * four fields so a bound view can flag them one at a time, and Error runs those same checks to
 * produce one combined text.
 */
using JSON.GTA.Logistics.Equick.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Equick
{
    /// <summary>
    /// IDataErrorInfo lets WPF bindings that validate on data errors query the indexer for each
    /// bound property name.
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Source names differ from these: SkuCode becomes Sku, and TradeNameCn and TradeNameEn
        /// become the customs titles. StorageNo is not set here and stays null.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            Sku = product.SkuCode;
            // A missing declared value becomes 0, which the DeclareValue check rejects, so such a
            // product starts out invalid until a value is entered.
            DeclareValue = product.DeclareValue.HasValue ? (double)product.DeclareValue.Value : 0;
            // A missing declared weight defaults to 0.2, which passes the 0.001 minimum.
            Weight = product.DeclareWeight == null ? 0.2 : (double)product.DeclareWeight.Value;
            Quantity = product.Quantity;
            CustomsTitleCn = product.TradeNameCn;
            CustomsTitleEn = product.TradeNameEn;
            SkuProperties = product.SkuProperties;
            Unit = product.Unit;
            Remark = product.Remark;
            UnitPrice = product.UnitPrice;
        }

        private double unitPrice;
        public double UnitPrice
        {
            get { return unitPrice; }
            set
            {
                // Equal values are ignored and raise no event; because fields start at their
                // defaults, assigning 0 or null in the constructor raises nothing either.
                if (unitPrice != value)
                {
                    unitPrice = value;
                    OnPropertyChanged("UnitPrice");
                }
            }
        }

        private string remark;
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

        private string skuProperties;
        public string SkuProperties
        {
            get { return skuProperties; }
            set
            {
                if (skuProperties != value)
                {
                    skuProperties = value;
                    OnPropertyChanged("SkuProperties");
                }
            }
        }

        private string sku;
        public string Sku
        {
            get { return sku; }
            set
            {
                if (sku != value)
                {
                    sku = value;
                    OnPropertyChanged("Sku");
                }
            }
        }
        private string storageNo;
        public string StorageNo
        {
            get { return storageNo; }
            set
            {
                if (storageNo != value)
                {
                    storageNo = value;
                    OnPropertyChanged("StorageNo");
                }
            }
        }



        private double declareValue;

        public double DeclareValue
        {
            get { return declareValue; }
            set
            {
                if (declareValue != value)
                {
                    declareValue = value;
                    OnPropertyChanged("DeclareValue");
                }
            }
        }



        private double weight;

        public double Weight
        {
            get { return weight; }
            set
            {
                if (weight != value)
                {
                    weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        private int quantity;

        public int Quantity
        {
            get { return quantity; }
            set
            {
                if (quantity != value)
                {
                    quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        private string customsTitleEn;

        public string CustomsTitleEn
        {
            get { return customsTitleEn; }
            set
            {
                if (customsTitleEn != value)
                {
                    customsTitleEn = value;
                    OnPropertyChanged("CustomsTitleEn");
                }
            }
        }

        private string customsTitleCn;

        public string CustomsTitleCn
        {
            get { return customsTitleCn; }
            set
            {
                if (customsTitleCn != value)
                {
                    customsTitleCn = value;
                    OnPropertyChanged("CustomsTitleCn");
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
                    OnPropertyChanged("Unit");
                }
            }
        }

        /// <summary>
        /// Runs the indexer for CustomsTitleEn, Quantity, Weight and DeclareValue in that order,
        /// drops empty results and joins the rest with newlines, so a fully valid product yields an
        /// empty string. Example: Quantity 0 and DeclareValue 0 give two lines, the quantity
        /// message first and then the declared-value message.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Join(Environment.NewLine, new string[] { this["CustomsTitleEn"], this["Quantity"], this["Weight"], this["DeclareValue"] }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns an error text for the named column, or string.Empty when it passes; any column
        /// not listed, such as Sku or Remark, returns string.Empty.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "CustomsTitleEn":
                        // A title made only of whitespace counts as missing.
                        if (string.IsNullOrWhiteSpace(CustomsTitleEn))
                            return Resources.NotNull;
                        break;
                    case "Quantity":
                        // Zero and any negative quantity fail; 1 is the smallest accepted value.
                        if (Quantity < 1)
                            return "申报数量不能小于1";
                        break;
                    case "Weight":
                        // The bound is exclusive, so 0.001 passes and 0.0005 fails.
                        if (Weight < 0.001)
                            return "申报重量不能小于0.001KG";
                        break;
                    case "DeclareValue":
                        // Zero fails as well as negatives, so only values above 0 pass.
                        if (DeclareValue <= 0)
                            return "申报单价不能小于0";
                        break;
                    default:
                        break;
                }

                return string.Empty;
            }
        }
    }
}
