/*
 * Holds one declared customs item copied from a source product, with change notification for
 * binding and per-field validation. The constructor fills every field and puts defaults in place
 * of missing values. The indexer checks the English name, price and quantity, and Error joins the
 * failures into one message.
 */
using System.Collections.Generic;
using System.ComponentModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.BRATALIX
{
    /// <summary>
    /// 申报产品
    /// </summary>
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises only when a listener is attached, so the assignments in the constructor notify
        /// nobody.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Source must be non-null. A missing declared value becomes 0, a missing declared weight
        /// becomes 0.3, and CxGCodeA starts empty. With a price of 0, the item fails the
        /// DeclarePrice check until the user enters a price.
        /// </summary>
        public OrderProduct(LogisticsProduct2 source)
        {
            if (source.DeclareValue.HasValue)
            {
                DeclarePrice = source.DeclareValue.Value;
            }
            else
            {
                DeclarePrice = 0;
            }
            this.DeclareNameCn = source.TradeNameCn;
            this.DeclareNameEn = source.TradeNameEn;
            this.DeclareQuantity = source.Quantity;
            this.DeclareWeight = source.DeclareWeight.HasValue ? source.DeclareWeight.Value : 0.3;
            this.CxGCodeA = "";
        }

        private string _declareNameEn;

        public string DeclareNameEn
        {
            get { return _declareNameEn; }
            set
            {
                if (_declareNameEn != value)
                {
                    _declareNameEn = value;
                    OnPropertyChanged("DeclareNameEn");
                }
            }
        }

        private string _declareNameCn;

        public string DeclareNameCn
        {
            get { return _declareNameCn; }
            set
            {
                if (_declareNameCn != value)
                {
                    _declareNameCn = value;
                    OnPropertyChanged("DeclareNameCn");
                }
            }
        }

        private double _declarePrice;

        public double DeclarePrice
        {
            get { return _declarePrice; }
            set
            {
                // Doubles compare exactly, so any change, however small, raises a notification.
                if (_declarePrice != value)
                {
                    _declarePrice = value;
                    OnPropertyChanged("DeclarePrice");
                }
            }
        }

        private int _declareQuantity;

        public int DeclareQuantity
        {
            get { return _declareQuantity; }
            set
            {
                if (_declareQuantity != value)
                {
                    _declareQuantity = value;
                    OnPropertyChanged("DeclareQuantity");
                }
            }
        }

        private string _cxGCodeA;

        public string CxGCodeA
        {
            get { return _cxGCodeA; }
            set
            {
                if (_cxGCodeA != value)
                {
                    _cxGCodeA = value;
                    OnPropertyChanged("CxGCodeA");
                }
            }
        }

        private double _declareWeight;
        public double DeclareWeight
        {
            get { return _declareWeight; }
            set
            {
                if (_declareWeight != value)
                {
                    _declareWeight = value;
                    OnPropertyChanged("DeclareWeight");
                }
            }
        }

        /// <summary>
        /// Collects the three field messages, drops the empty ones and joins the rest with the
        /// Chinese enumeration comma. Returns null, not an empty string, when every check passes.
        /// For example, an empty name and a price of 0 give the name message, then 、, then the
        /// price message.
        /// </summary>
        public string Error
        {
            get
            {
                var temps = new List<string> { this["DeclareNameEn"], this["DeclarePrice"], this["DeclareQuantity"] };
                temps.RemoveAll(e => string.IsNullOrEmpty(e));

                if (temps.Count > 0)
                {
                    return string.Join("、", temps);
                }
                return null;
            }
        }

        /// <summary>
        /// Any other column, including DeclareNameCn, DeclareWeight and CxGCodeA, always passes.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "DeclareNameEn":
                        // Uses IsNullOrEmpty, so a name of only spaces passes, unlike the blank
                        // checks in BRATALIXOrder.
                        if (string.IsNullOrEmpty(this.DeclareNameEn))
                            return string.Format(Formats.NotNull, Keywords.DeclareNameEn);
                        break;

                    case "DeclarePrice":
                        // Zero and negative prices both fail, while a price of 0.01 passes.
                        if (this.DeclarePrice <= 0)
                            return string.Format(Formats.GreaterThanZero, Keywords.DeclarePrice);
                        break;

                    case "DeclareQuantity":
                        // Quantity must be at least 1.
                        if (this.DeclareQuantity <= 0)
                            return string.Format(Formats.GreaterThanZero, Keywords.DeclareQuantity);
                        break;

                    default:
                        break;
                }
                return string.Empty;
            }
        }
    }

}
