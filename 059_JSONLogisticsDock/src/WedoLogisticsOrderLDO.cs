/*
 * Order data for another carrier. It copies the shared fields from an existing LogisticsOrderLDO
 * and adds six change-notifying properties. Validation through IDataErrorInfo requires a non-blank
 * order number of at most 50 characters and a positive declared weight and value.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.LogisticsDock
{
    public class WedoLogisticsOrderLDO : LogisticsOrderLDO, IDataErrorInfo
    {
        /// <summary>
        /// A null argument throws on the first property read. Only the listed properties are
        /// carried over; anything else keeps its default on the new object.
        /// </summary>
        public WedoLogisticsOrderLDO(LogisticsOrderLDO LDO)
        {
            this.City = LDO.City;
            this.Company = LDO.Company;
            this.Contact = LDO.Contact;
            this.CountryCn = LDO.CountryCn;
            this.CountryCode = LDO.CountryCode;
            this.CountryEn = LDO.CountryEn;
            this.DeclaleValue = LDO.DeclaleValue;
            this.DeclaleWeight = LDO.DeclaleWeight;
            this.Email = LDO.Email;
            this.LogisticsWay = LDO.LogisticsWay;
            this.Mobile = LDO.Mobile;
            this.Number = LDO.Number;
            this.Postcode = LDO.Postcode;
            this.ProductList = LDO.ProductList;
            this.Province = LDO.Province;
            this.Quantity = LDO.Quantity;
            this.Remark = LDO.Remark;
            this.Street1 = LDO.Street1;
            this.Street2 = LDO.Street2;
            this.Tel = LDO.Tel;
            this.TrackingNumber = LDO.TrackingNumber;
            this.Sender = LDO.Sender;
            this.Pickup = LDO.Pickup;
        }

        #region Property

         /// <summary>
         /// Each property here raises OnPropertyChanged only when the new value differs under !=,
         /// which is ordinal for strings.
         /// </summary>
         public string SalesOrderId
         {
             get { return _salesOrderId; }
             set
             {
                 if (_salesOrderId != value)
                 {
                     _salesOrderId = value;
                     OnPropertyChanged("SalesOrderId");
                 }
             }
         }
         private string _salesOrderId;

         public string Currency
         {
             get { return _currency; }
             set
             {
                 if (_currency != value)
                 {
                     _currency = value;
                     OnPropertyChanged("Currency");
                 }
             }
         }
         private string _currency;

         /// <summary>
         /// Starts at 0 until set; this class gives particular values no meaning.
         /// </summary>
         public int PackageType
         {
             get { return _packageType; }
             set
             {
                 if (_packageType != value)
                 {
                     _packageType = value;
                     OnPropertyChanged("PackageType");
                 }
             }
         }
         private int _packageType;

         public int ReturnWay
         {
             get { return _returnWay; }
             set
             {
                 if (_returnWay != value)
                 {
                     _returnWay = value;
                     OnPropertyChanged("ReturnWay");
                 }
             }
         }
         private int _returnWay;

         public int PickWay
         {
             get { return _pickWay; }
             set
             {
                 if (_pickWay != value)
                 {
                     _pickWay = value;
                     OnPropertyChanged("PickWay");
                 }
             }
         }
         private int _pickWay;

         public string WhCode
         {
             get { return _whCode; }
             set
             {
                 if (_whCode != value)
                 {
                     _whCode = value;
                     OnPropertyChanged("WhCode");
                 }
             }
         }
         private string _whCode;
        #endregion

        #region IDataErrorInfo 成员

        public string Error
        {
            get
            {
                // Collects messages for four names. RecvAddress has no case in the indexer, so its
                // entry is an empty string and is filtered out with any passing fields before
                // joining.
                var erros = new string[] { this["Number"], this["DeclaleWeight"], this["DeclaleValue"], this["RecvAddress"] };
                return string.Join(Environment.NewLine, erros.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Declared with new, so it hides any base indexer of the same signature; calls made
        /// through a LogisticsOrderLDO reference do not reach it.
        /// </summary>
        public new string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Number":
                        {
                            // A null or whitespace Number fails first. Otherwise more than 50
                            // characters fails, so exactly 50 passes.
                            if (string.IsNullOrWhiteSpace(Number))
                            {
                                return "订单号不能为空";
                            }
                            if (Number.Length > 50)
                            {
                                return "订单号长度不符合要求";
                            }
                            break;
                        }
                    case "DeclaleWeight":
                        {
                            // Zero and negative weights both fail; only a positive value passes.
                            if (DeclaleWeight < 0 || DeclaleWeight == 0)
                            {
                                return "无效的重量";
                            }
                            break;
                        }
                    case "DeclaleValue":
                        {
                            // Same rule for declared value. An order with several problems lists
                            // them in the order Number, weight, value.
                            if (DeclaleValue < 0 || DeclaleValue == 0)
                            {
                                return "无效的包裹价值";
                            }
                            break;
                        }
                    default:
                        break;
                }
                // Unknown column names and passing fields yield an empty string, which
                // IDataErrorInfo consumers treat as no error.
                return string.Empty;
            }
        }

        #endregion
    }
}
