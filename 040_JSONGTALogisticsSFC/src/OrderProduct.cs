/*
 * Holds one declared goods line of an SFC order, built from a LogisticsProduct2 and bound to the
 * UI. It raises change notification and validates through IDataErrorInfo. The constructor fills
 * the descriptions and quantity and derives a line worth. HS code and materials are left null for
 * the user to fill in. getPostData later reads every property into one goodsDetails element and
 * adds quantity and worth into the order totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
namespace JSON.GTA.Logistics.SFC
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The event below stores its subscribers in this field; the attribute keeps them out of
        /// field-based serialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public OrderProduct(LogisticsProduct2 data)
        {
            this.DetaiDescriptionCN = data.TradeNameCn;
            this.DetaiDescription = data.TradeNameEn;
            this.DetailQuantity = data.Quantity;
            // The worth is a line total, not a unit price: with no declared value it is 2 per
            // item, so 3 items give 6; with 1.333 per item and 3 items, 3.999 is rounded to two
            // places, giving 4.
            this.DetailWorth = data.DeclareValue == null ? 2 * data.Quantity : Math.Round(data.DeclareValue.Value * data.Quantity,2);
        }

        /// <summary>
        /// The English description is the only property that validation checks; getPostData also
        /// joins these descriptions with "/" into goodsDescription.
        /// </summary>
        private string detaiDescription;
        public string DetaiDescription
        {
            get
            {
                return detaiDescription;
            }
            set
            {
                // Every setter here compares before assigning, so writing an unchanged value
                // raises no PropertyChanged.
                if (detaiDescription != value)
                {
                    detaiDescription = value;
                    OnPropertyChanged("DetaiDescription");
                }
            }
        }

        private int detailQuantity;
        public int DetailQuantity
        {
            get
            {
                return detailQuantity;
            }
            set
            {
                if (detailQuantity != value)
                {
                    detailQuantity = value;
                    this.OnPropertyChanged("DetailQuantity");
                }
            }
        }
        /// <summary>
        /// Holds the whole line's worth, so getPostData adds it to the order total without
        /// multiplying by quantity.
        /// </summary>
        private double detailWorth;

        public double DetailWorth
        {
            get
            {
                return detailWorth;
            }
            set
            {
                if (detailWorth != value)
                {
                    detailWorth = value;
                    this.OnPropertyChanged("DetailWorth");
                }
            }
        }

        private string detaiDescriptionCN;
        public string DetaiDescriptionCN
        {
            get
            {
                return detaiDescriptionCN;
            }
            set
            {
                if (detaiDescriptionCN != value)
                {
                    detaiDescriptionCN = value;
                    OnPropertyChanged("DetaiDescriptionCN");
                }
            }
        }

        /// <summary>
        /// HS code and materials are never set by the constructor and start null; EscapeXml sends a
        /// null as an empty element.
        /// </summary>
        private string hsCode;
        public string HsCode
        {
            get
            {
                return hsCode;
            }
            set
            {
                if (hsCode != value)
                {
                    hsCode = value;
                    OnPropertyChanged("HsCode");
                }
            }
        }

        private string enMaterial;
        public string EnMaterial
        {
            get
            {
                return enMaterial;
            }
            set
            {
                if (enMaterial != value)
                {
                    enMaterial = value;
                    OnPropertyChanged("EnMaterial");
                }
            }
        }

        private string cnMaterial;
        public string CnMaterial
        {
            get
            {
                return cnMaterial;
            }
            set
            {
                if (cnMaterial != value)
                {
                    cnMaterial = value;
                    OnPropertyChanged("CnMaterial");
                }
            }
        }

        /// <summary>
        /// Gathers the per-column messages, drops blank ones and joins the rest with newlines; with
        /// one checked column the result is either empty or the NotNull text.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new List<string>();
                errors.Add(this["DetaiDescription"]);
                return String.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Only a blank DetaiDescription yields a message; every other column name, known or not,
        /// returns an empty string, meaning valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "DetaiDescription" && string.IsNullOrWhiteSpace(DetaiDescription))
                    return Properties.Resources.NotNull;
                return String.Empty;
            }
        }
    }
}
