/*
 * Order data for one logistics carrier, extending LogisticsOrderLDO with postal, customs and item
 * fields. Each setter raises a property-change notification only when the value actually differs,
 * so setting the same value twice raises nothing the second time. IDataErrorInfo validation checks
 * length limits on four contact fields that this class reads but does not declare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace JSON.LogisticsDock
{
    public class NiumenLogisticsOrderLDO : LogisticsOrderLDO, IDataErrorInfo 
    {
        #region Property

         /// <summary>
         /// Like every property in this class, compares with the stored value first, so
         /// OnPropertyChanged fires only on a real change. String comparison with != is ordinal,
         /// and null counts as different from empty.
         /// </summary>
         public string Postcode 
         {
             get { return _postcode; }
             set
             {
                 if (_postcode != value)
                 {
                     _postcode = value;
                     OnPropertyChanged("Postcode");
                 }
             }
         }
         private string _postcode;

         public string PostArea
         {
             get { return _postArea; }
             set
             {
                 if (_postArea != value)
                 {
                     _postArea = value;
                     OnPropertyChanged("PostArea");
                 }
             }
         }
         private string _postArea;

         public string EmsDefineKind
         {
             get { return _emsDefineKind; }
             set
             {
                 if (_emsDefineKind != value)
                 {
                     _emsDefineKind = value;
                     OnPropertyChanged("EmsDefineKind");
                 }
             }
         }
         private string _emsDefineKind;

         /// <summary>
         /// Holds the default of its type until assigned.
         /// </summary>
         public NiumenItemType NiumenItemType
         {
             get { return _niumenItemType; }
             set
             {
                 if (_niumenItemType != value)
                 {
                     _niumenItemType = value;
                     OnPropertyChanged("NiumenItemType");
                 }
             }
         }
         private NiumenItemType _niumenItemType;

         public NiumenPayWay NiumenPayWay
         {
             get { return _niumenPayWay; }
             set
             {
                 if (_niumenPayWay != value)
                 {
                     _niumenPayWay = value;
                     OnPropertyChanged("NiumenPayWay");
                 }
             }
         }
         private NiumenPayWay _niumenPayWay;

         public NiumenLanguage NiumenLanguage
         {
             get { return _niumenLanguage; }
             set
             {
                 if (_niumenLanguage != value)
                 {
                     _niumenLanguage = value;
                     OnPropertyChanged("NiumenLanguage");
                 }
             }
         }
         private NiumenLanguage _niumenLanguage;

         /// <summary>
         /// Not checked by the indexer, like every property declared in this class.
         /// </summary>
         public string CCNo
         {
             get { return _cCNo; }
             set
             {
                 if (_cCNo != value)
                 {
                     _cCNo = value;
                     OnPropertyChanged("CCNo");
                 }
             }
         }
         private string _cCNo;

         /// <summary>
         /// Held as a string, so any numeric parsing or range rule is left to whatever consumes it.
         /// </summary>
         public string CMoney
         {
             get { return _cMoney; }
             set
             {
                 if (_cMoney != value)
                 {
                     _cMoney = value;
                     OnPropertyChanged("CMoney");
                 }
             }
         }
         private string _cMoney;

         public string FGoods
         {
             get { return _fGoods; }
             set
             {
                 if (_fGoods != value)
                 {
                     _fGoods = value;
                     OnPropertyChanged("FGoods");
                 }
             }
         }
         private string _fGoods;

         public string FDValue
         {
             get { return _fDValue; }
             set
             {
                 if (_fDValue != value)
                 {
                     _fDValue = value;
                     OnPropertyChanged("FDValue");
                 }
             }
         }
         private string _fDValue;

         public string COrigin
         {
             get { return _cOrigin; }
             set
             {
                 if (_cOrigin != value)
                 {
                     _cOrigin = value;
                     OnPropertyChanged("COrigin");
                 }
             }
         }
         private string _cOrigin;

         public string CGUnit
         {
             get { return _cGUnit; }
             set
             {
                 if (_cGUnit != value)
                 {
                     _cGUnit = value;
                     OnPropertyChanged("CGUnit");
                 }
             }
         }
         private string _cGUnit;

         public string FGCustom
         {
             get { return _fGCustom; }
             set
             {
                 if (_fGCustom != value)
                 {
                     _fGCustom = value;
                     OnPropertyChanged("FGCustom");
                 }
             }
         }
         private string _fGCustom;

         public string FGCRate
         {
             get { return _fGCRate; }
             set
             {
                 if (_fGCRate != value)
                 {
                     _fGCRate = value;
                     OnPropertyChanged("FGCRate");
                 }
             }
         }
         private string _fGCRate;
 
         #region IDataErrorInfo 成员

         /// <summary>
         /// Joins the four field messages with newlines and skips empty ones, so an order within
         /// all limits yields an empty string. For example, a 70-character Tel and a 130-character
         /// City give two lines, City first.
         /// </summary>
         public string Error
         {
             get
             {
                 return string.Join(Environment.NewLine,
                     new List<string>()
                     {
                      this["Contact"], 
                      this["City"], 
                      this["Tel"], 
                      this["Email"]
                     }
                     .Where(e => !string.IsNullOrWhiteSpace(e)));
             }
         }

         /// <summary>
         /// Checks only Contact, City, Tel and Email; a blank value passes, and any other column
         /// name returns an empty string. The limits are on string length: 64 for Contact, Tel and
         /// Email, and 127 for City, so 65 characters fail while 64 pass. The message embeds the
         /// offending value itself, not the field name.
         /// </summary>
         public string this[string columnName]
         {
             get
             {
                switch (columnName)
                {
                    case "Contact"://联系人
                        if (!string.IsNullOrWhiteSpace(Contact) && Contact.Length > 64)
                        {
                            return string.Format("{0}长度不能超过{1}个字节！", Contact, "64");
                        }
                        break;
                    case "City"://市
                        if (!string.IsNullOrWhiteSpace(City) && City.Length > 127)
                        {
                            return string.Format("{0}长度不能超过{1}个字节！", City, "127");
                        }
                        break;
                    case "Tel"://电话
                        if (!string.IsNullOrWhiteSpace(Tel) && Tel.Length > 64)
                        {
                            return string.Format("{0}长度不能超过{1}个字节！", Tel, "64");
                        }
                        break;
                    case "Email"://邮箱
                        if (!string.IsNullOrWhiteSpace(Email) && Email.Length > 64)
                        {
                            return string.Format("{0}长度不能超过{1}个字节！", Email, "64");
                        }
                        break;
                    default:
                        break;
                }
                return string.Empty;
             }
         }

         #endregion
        #endregion
    }

}
