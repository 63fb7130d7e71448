/*
 * Holds one editable product line of an order, seeded from a LogisticsProduct2, and raises
 * PropertyChanged per property so bound controls refresh. Every setter stores and notifies only
 * when the new value differs, so reassigning the same value raises nothing. IDataErrorInfo reports
 * required-field messages for the English and Chinese names. ViewModels.submit refuses an order
 * while any product's Error is non-blank, then joins these properties into the parcel's
 * semicolon-separated fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.Etg56
{
    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Interface Implementation
        /// <summary>
        /// The field target puts NonSerialized on the event's compiler-generated delegate field, so
        /// subscribed handlers are left out when an instance goes through binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handlers run synchronously on the calling thread; with no subscriber nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Field
        // Summary:
        //     产品的英文名称
        private string _enName;
        //
        // Summary:
        //     产品的中文名称
        private string _cnName;
        //
        // Summary:
        //     产品的数量
        private int _count;
        //
        // Summary:
        //     产品的单位
        private string _unit;
        //
        // Summary:
        //     产品的重量
        private double _weigth;
        //
        // Summary:
        //     产品的申报价值
        private double _delcareValue;
        //
        // Summary:
        //     产品的产地
        private string _origin;
        //
        // Summary:
        //     产品的描述
        private string _description;
        //
        // Summary:
        //     产品的税号
        private string _taxationID;
        // Summary:
        //     The sku.
        private string _sku;
        // Summary:
        //     The hS code.
        private string _hsCode;
        // Summary:
        //     The Title.
        private string _title;
        // Summary:
        //     The Image Url.
        private string _imagUrl;
        #endregion

        #region Initial Method
        /// <summary>
        /// Values are copied through the public setters, so each assignment raises PropertyChanged;
        /// Unit, Origin, Description, TaxationID and HsCode are not set here and stay null.
        /// </summary>
        public OrderProduct(LogisticsProduct2 data)
        {
            this.CnName = data.TradeNameCn;
            this.EnName = data.TradeNameEn;
            this.Count = data.Quantity;
            // A null declared weight becomes 0.1 and a null declared value becomes 2; these
            // defaults feed the parcel's weight and value lists and the per-order totals computed
            // on submit.
            this.Weigth = data.DeclareWeight ?? 0.1;
            this.DelcareValue = data.DeclareValue ?? 2;

            Sku = data.SkuCode;
            Title = data.Title;
            ImagUrl = data.ImageUri;
        }

        private double wweight { get; set; }

        private double ddeclarevalue { get; set; }
        #endregion

        #region Void

        /// <summary>
        /// 产品的英文名称
        /// </summary>
        public string EnName
        {
            get
            {
                return this._enName;
            }
            set
            {
                // Strings compare by value, so setting an equal string raises no notification,
                // while null and empty count as different values and switching between them
                // notifies.
                if (this._enName != value)
                {
                    this._enName = value;
                    OnPropertyChanged("EnName");
                }
            }
        }
        /// <summary>
        /// 产品的中文名称
        /// </summary>
        public string CnName
        {
            get
            {
                return this._cnName;
            }
            set
            {
                if (this._cnName != value)
                {
                    this._cnName = value;
                    OnPropertyChanged("CnName");
                }
            }
        }
        /// <summary>
        /// 产品的数量
        /// </summary>
        public int Count
        {
            get
            {
                return this._count;
            }
            // Count multiplies DelcareValue and Weigth when ViewModels.submit totals an order, so
            // a count of 0 drops the product from both totals.
            set
            {
                if (this._count != value)
                {
                    this._count = value;
                    OnPropertyChanged("Count");
                }
            }
        }
        /// <summary>
        /// 产品的单位
        /// </summary>
        public string Unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                if (this._unit != value)
                {
                    this._unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }
        /// <summary>
        /// 产品的重量
        /// </summary>
        public double Weigth
        {
            get
            {
                return this._weigth;
            }
            set
            {
                // Doubles compare exactly, so a value differing only in its last bits still
                // notifies, and setting NaN notifies every time because NaN never equals itself.
                if (this._weigth != value)
                {
                    this._weigth = value;
                    OnPropertyChanged("Weigth");
                }
            }
        }
        /// <summary>
        /// 产品的申报价值
        /// </summary>
        public double DelcareValue
        {
            get
            {
                return this._delcareValue;
            }
            set
            {
                if (this._delcareValue != value)
                {
                    this._delcareValue = value;
                    OnPropertyChanged("DelcareValue");
                }
            }
        }
        /// <summary>
        /// 产品的产地
        /// </summary>
        public string Origin
        {
            get
            {
                return this._origin;
            }
            set
            {
                if (this._origin != value)
                {
                    this._origin = value;
                    OnPropertyChanged("Origin");
                }
            }
        }
        /// <summary>
        /// 产品的描述
        /// </summary>
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                if (this._description != value)
                {
                    this._description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// 产品的税号
        /// </summary>
        public string TaxationID
        {
            get
            {
                return this._taxationID;
            }
            set
            {
                if (this._taxationID != value)
                {
                    this._taxationID = value;
                    OnPropertyChanged("TaxationID");
                }
            }
        }


        /// <summary>SKU
        /// </summary> 
        public string Sku
        {
            get
            {
                return this._sku;
            }
            set
            {
                // Sku is combined with EnName and Count into the parcel's item title, e.g.
                // "A1(Cup)*2"; a null Sku leaves just "(Cup)*2".
                if (this._sku != value)
                {
                    this._sku = value;
                    OnPropertyChanged("Sku");
                }
            }
        }


        /// <summary>
        /// The hS code.
        /// </summary>
        public string HsCode
        {
            get
            {
                return this._hsCode;
            }
            set
            {
                if (this._hsCode != value)
                {
                    // The constructor never fills HsCode, so unless it is set elsewhere it
                    // contributes an empty entry to the parcel's hs-code list.
                    this._hsCode = value;
                    OnPropertyChanged("HsCode");
                }
            }
        }
        /// <summary>
        /// The Title.
        /// </summary>
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                if (this._title != value)
                {
                    this._title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        ///  The Image Url.
        /// </summary>
        public string ImagUrl
        {
            get
            {
                return this._imagUrl;
            }
            set
            {
                if (this._imagUrl != value)
                {
                    this._imagUrl = value;
                    OnPropertyChanged("ImagUrl");
                }
            }
        }
        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Error joins non-blank messages with new lines but evaluates only the EnName rule, so an
        /// empty CnName is reported to bindings through the indexer yet leaves Error empty and does
        /// not stop submission.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Join(Environment.NewLine, new List<string>() { this["EnName"] }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the NotNull resource text for a blank EnName or CnName, where blank means null,
        /// empty or whitespace; any other column name, including unknown ones, yields an empty
        /// string, meaning no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "EnName")
                {
                    if (string.IsNullOrWhiteSpace(this.EnName))
                        return Properties.Resources.NotNull;
                }
                else if (columnName == "CnName")
                {
                    if (string.IsNullOrWhiteSpace(this.CnName))
                        return Properties.Resources.NotNull;
                }
                return string.Empty;
            }
        }

        #endregion
    }
}
