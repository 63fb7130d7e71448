/*
 * Editable customs-declaration line for one product of an order, seeded from a LogisticsProduct2.
 * Each property setter raises PropertyChanged only when the value actually changes, so repeated
 * assignments send no notification. IDataErrorInfo validation checks the SKU and the declared
 * quantity, plus the transaction and item IDs when the store type is "Ebay". The indexer reports
 * one field and Error joins all failures.
 */
namespace JSON.GTA.Logistics.WinitMinPacket
{
    #region Using Directives

    using System.Collections.Generic;
    using System.ComponentModel;

    #endregion

    public class OrderProduct : INotifyPropertyChanged, IDataErrorInfo
    {

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// type is kept as StoreType and affects only validation. TransactionID and ItemID are not
        /// set here, so with "Ebay" both report errors until they are assigned.
        /// </summary>
        public OrderProduct(LogisticsProduct2 source, string type)
        {
            SkuCode = source.SkuCode;
            DeclareQuantity = source.Quantity;
            DeclaredNameCn = source.TradeNameCn;
            DeclaredNameEn = source.TradeNameEn;
            DeclaredValue = source.UnitPrice;
            Specification = source.Remark;            
            StoreType = type;
        }

        /// <summary>
        /// Compared case-sensitively with "Ebay" in the indexer.
        /// </summary>
        private string StoreType;

        private string _specification;

        public string Specification
        {
            get
            {
                return _specification;
            }
            set
            {
                if (_specification != value)
                {
                    _specification = value;
                    OnPropertyChanged("Specification");
                }
            }
        }

        private string _skuCode;

        public string SkuCode
        {
            get
            {
                return _skuCode;
            }
            set
            {
                if (_skuCode != value)
                {
                    _skuCode = value;
                    OnPropertyChanged("SkuCode");
                }
            }
        }

        private int _declareQuantity;

        /// <summary>
        /// Values of zero or less fail validation. CreateOrder's bulk edit never stores less than
        /// 1.
        /// </summary>
        public int DeclareQuantity
        {
            get
            {
                return _declareQuantity;
            }
            set
            {
                if(_declareQuantity!=value)
                {
                    _declareQuantity = value;
                    OnPropertyChanged("DeclareQuantity");
                }
            }
        }

        private string _declaredNameCn;

        public string DeclaredNameCn
        {
            get
            {
                return _declaredNameCn;
            }
            set
            {
                if(_declaredNameCn!=value)
                {
                    _declaredNameCn = value;
                    OnPropertyChanged("DeclaredNameCn");
                }
            }
        }

        private string _declaredNameEn;

        public string DeclaredNameEn
        {
            get
            {
                return _declaredNameEn;
            }
            set
            {
                if(_declaredNameEn!=value)
                {
                    _declaredNameEn = value;
                    OnPropertyChanged("DeclaredNameEn");
                }
            }
        }

        private double _declaredValue;

        /// <summary>
        /// Not validated. The != check on doubles means any change, however small, raises a
        /// notification.
        /// </summary>
        public double DeclaredValue
        {
            get
            {
                return _declaredValue;
            }
            set
            {
                if(_declaredValue!=value)
                {
                    _declaredValue = value;
                    OnPropertyChanged("DeclaredValue");
                }
            }
        }

        private string _transactionID;

        public string TransactionID
        {
            get
            {
                return _transactionID;
            }
            set
            {
                if (_transactionID!=value)
                {
                    _transactionID = value;
                    OnPropertyChanged("TransactionID");
                }
            }
        }

        private string _itemID;

        public string ItemID
        {
            get
            {
                return _itemID;
            }
            set
            {
                if (_itemID!=value)
                {
                    _itemID = value;
                    OnPropertyChanged("ItemID");
                }
            }
        }

        /// <summary>
        /// Runs the indexer for the four validated fields in a fixed order, drops empty results and
        /// joins the rest with "、". Example: an empty SkuCode and a quantity of 0 give the quantity
        /// message followed by the SKU message. Returns null when every check passes.
        /// </summary>
        public string Error
        {
            get
            {
                List<string> errors = new List<string>();

                errors.Add(this["DeclareQuantity"]);
                errors.Add(this["SkuCode"]);
                errors.Add(this["TransactionID"]);
                errors.Add(this["ItemID"]);

                errors.RemoveAll((e) => string.IsNullOrEmpty(e));

                if (errors.Count > 0)
                {
                    return string.Join("、", errors);
                }

                return null;
            }
        }

        /// <summary>
        /// Returns a message for a failing field and an empty string otherwise, including for
        /// unvalidated or unknown names. WPF's IDataErrorInfo binding treats an empty string as no
        /// error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch(columnName)
                {
                    case "SkuCode":
                        if (string.IsNullOrEmpty(SkuCode))
                        {
                            return "商家编码不能为空";
                        }
                        break;
                    case "DeclareQuantity":
                        if (DeclareQuantity <= 0)
                        {
                            return string.Format(Formats.GreaterThanZero, Keywords.DeclareQuantity);
                        }
                        break;
                    case "TransactionID":
                        // Whitespace-only IDs count as missing here, while SkuCode uses
                        // IsNullOrEmpty, so a SKU made only of spaces passes.
                        if(StoreType=="Ebay"&&string.IsNullOrWhiteSpace(TransactionID))
                        {
                            return "订单是Ebay订单时,交易ID不能为空!";
                        }
                        break;
                    case "ItemID":
                        if(StoreType=="Ebay"&&string.IsNullOrWhiteSpace(ItemID))
                        {
                            return "订单是Ebay订单时,条目ID不能为空!";
                        }
                        break;
                }
                return string.Empty;
            }
        }
    }
}
