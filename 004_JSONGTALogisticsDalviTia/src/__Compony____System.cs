/*
 * Defines the editable order wrapper used by the creation window and the carrier adapter that the
 * host calls. DalviTiaOrder copies receiver, weight, remark and products from a LogisticsOrder2
 * into bindable properties. It also carries the chosen channel, the return flag, the submit state
 * and the last error, and it validates name, address and country through IDataErrorInfo.
 * DalviTiaLogistics stores the carrier settings in Helper.Company. It opens the creation dialog
 * for new orders and the label dialog for printing, and its tracking query throws
 * NotSupportedException.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Windows;
namespace JSON.GTA.Logistics.DalviTia
{
    /// <summary>
    /// 自定义着单实体
    /// </summary>
    public class DalviTiaOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// A null order throws ArgumentNullException before anything else. Otherwise the source is
        /// kept and every field is copied from it at once.
        /// </summary>
        public DalviTiaOrder(LogisticsOrder2 order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            Source = order;
            reset();
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void reset()
        {
            // Overwrites every edited field with the source values and raises PropertyChanged for
            // each one that changes, so the form shows the original data again.
            SaleNo = Source.Number;
            TrNum = Source.OldLogistics.TrackingNumber;
            FullName = Source.Receiver.Name;
            Company = Source.Receiver.Company;
            // Telephone and mobile are joined with a slash, and a missing part leaves that side
            // empty; for example, tel 555 without a mobile gives "555/".
            TelAndMobile = string.Join("/", Source.Receiver.Tel, Source.Receiver.Mobile);
            Addr = Source.Receiver.Street;
            // Matches by country code in Country2Collection.Current. With no match, Country
            // becomes null, which the Country validation then reports.
            Country = Country2Collection.Current.FirstOrDefault(s => s.Code == Source.Receiver.Country.Code);

            State = Source.Receiver.Province;
            City = Source.Receiver.City;
            Zip = Source.Receiver.Postcode;

            // DeclareWeight is narrowed to float before it is stored in the double property, so
            // the weight carries float precision.
            Weight = (float)(Source.DeclareWeight);

            Memo = Source.Remark;
            Email = Source.Receiver.Email;

            // With no products, ContainProduct is left as it was: a first reset keeps it null and
            // a later reset keeps the earlier list. Otherwise each product is wrapped in a new
            // OrderProduct.
            if (Source.Products != null && Source.Products.Count() > 0)
            {
                ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

        #region INotifyPropertyChanged实现

        [field: NonSerialized]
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
        /// Raises only when handlers are attached; every setter calls it only after a real change.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region 运单内容属性

        private ObservableCollection<OrderProduct> _containProduct;

        /// <summary>
        /// 取得或设置该出运所包含的物品。
        /// </summary>
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get
            {
                return _containProduct;
            }
            set
            {
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        #endregion 运单内容属性

        #region 运单内容属性

        /// <summary>
        /// 订单
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// The return-flag code, Y or N, matching the values of ReturnDic in the view model. It is
        /// N until the user changes it, and it is sent as returnsign.
        /// </summary>
        private string _returnValue = "N";

        /// <summary>
        /// Set by MappingWays or by the user. submit reads its Value, NameEn and NameCn; with a
        /// null channel, building the XML throws, and submit records that as the error message.
        /// </summary>
        private DalviTiaType _channel;//DalviTia渠道
        /// <summary>
        /// DalviTia渠道
        /// </summary>
        public DalviTiaType Channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }

        private string _saleNo;
        /// <summary>
        /// 订单号
        /// </summary>
        public string SaleNo
        {
            get { return _saleNo; }
            set
            {
                if (_saleNo != value)
                {
                    _saleNo = value;
                    OnPropertyChanged("SaleNo");
                }
            }
        }

        private string trNum;
        /// <summary>
        /// 运单号
        /// </summary>
        public string TrNum
        {
            get { return trNum; }
            set
            {
                if (trNum != value)
                {
                    trNum = value;
                    OnPropertyChanged("TrNum");
                }
            }
        }

        private string _company;
        /// <summary>
        /// 公司
        /// </summary>
        public string Company
        {
            get { return _company; }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    OnPropertyChanged("Company");
                }
            }
        }

        private string fullName;
        /// <summary>
        /// 收件姓名
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set
            {
                if (fullName != value)
                {
                    fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        public string _telAndMobile;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string TelAndMobile
        {
            get { return _telAndMobile; }
            set
            {
                if (_telAndMobile != value)
                {
                    _telAndMobile = value;
                    OnPropertyChanged("TelAndMobile");
                }
            }
        }

        private string email;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            get { return email; }
            set
            {
                if (email != value)
                {
                    email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        private string addr;
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Addr
        {
            get { return addr; }
            set
            {
                if (addr != value)
                {
                    addr = value;
                    OnPropertyChanged("Addr");
                }
            }
        }

        private Country2 country;
        /// <summary>
        /// 国家
        /// </summary>
        public Country2 Country
        {
            get { return country; }
            set
            {
                if (country != value)
                {
                    country = value;
                    OnPropertyChanged("Country");
                }
            }
        }

        private string state;
        /// <summary>
        /// 州
        /// </summary>
        public string State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        private string city;
        /// <summary>
        /// /城市
        /// </summary>
        public string City
        {
            get { return city; }
            set
            {
                if (city != value)
                {
                    city = value;
                    OnPropertyChanged("City");
                }
            }
        }

        private string zip;
        /// <summary>
        /// 邮编
        /// </summary>
        public string Zip
        {
            get { return zip; }
            set
            {
                if (zip != value)
                {
                    zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }

        private double weight;
        /// <summary>
        /// 预估重量
        /// </summary>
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

        private string memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return memo; }
            set
            {
                if (memo != value)
                {
                    memo = value;
                    OnPropertyChanged("Memo");
                }
            }
        }

        /// <summary>
        /// Written by submit with the carrier's reply, the required-field notice or an exception
        /// message.
        /// </summary>
        private string _errorMessage;//错误信息
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is computed from ErrorMessage, so its change is announced
                    // here as well.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            get { return !string.IsNullOrWhiteSpace(ErrorMessage); }
        }

        /// <summary>
        /// Becomes true only after a successful submit. While it is true, further submits of this
        /// order return false without sending a request.
        /// </summary>
        private bool _isSubmitted;//是否已提交
        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }

        public string ReturnValue
        {
            get { return _returnValue; }
            set
            {
                if (_returnValue != value)
                {
                    _returnValue = value;
                    OnPropertyChanged("ReturnValue");
                }
            }
        }
        #endregion

        #region IDataErrorInfo
        /// <summary>
        /// Joins the non-empty messages for name, address and country with new lines. An empty
        /// result means the order passes, and submit requires that before posting.
        /// </summary>
        public string Error
        {
            get
            {
                // 返回错误时的异常信息
                return string.Join(Environment.NewLine, new[] { this["FullName"], this["Addr"], this["Country"] }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// Only FullName, Addr and Country are checked, and any other name returns an empty string.
        /// Country fails when it is null or when its code is blank.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // 验证错误之后返回的错误信息
                switch (columnName)
                {
                    case "FullName":
                        if (string.IsNullOrWhiteSpace(FullName))
                        {
                            return "收件人姓名不能为空";
                        }
                        break;
                    case "Addr":
                        if (string.IsNullOrWhiteSpace(Addr))
                        {
                            return "收件人地址不能为空";
                        }
                        break;
                    case "Country":
                        if (Country == null || string.IsNullOrWhiteSpace(Country.Code))
                        {
                            return "收件人国家不能为空";
                        }
                        break;
                }
                return string.Empty; // 验证通过返回空字符串
            }
        }
        #endregion
    }

    /// <summary>
    /// 物流公司
    /// </summary>
    class DalviTiaLogistics : ILogistics2
    {
        /// <summary>
        /// 创建物流公司
        /// </summary>
        /// <param name="company">物流公司基本设置，如物流公司唯一标识确定的sender</param>
        public DalviTiaLogistics(LogisticsCompany company)
        {
            // Keeps the settings on this instance as well; both places refer to the same object.
            this.Company = company;
            // Helper, the windows and the view model read the carrier from Helper.Company.
            Helper.Company = company;
        }

        /// <summary>
        /// 物流公司
        /// </summary>
        public LogisticsCompany Company { get; private set; }

        /// <summary>
        /// 通过订单生成运单
        /// </summary>
        /// <param name="datas">订单</param>
        /// <param name="type">平台</param>
        /// <returns></returns>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            // Hands the orders and the platform to the creation dialog and returns its result.
            return CreateOrder.ShowDialog(datas, type);
        }

        /// <summary>
        /// 查询状态(物流商暂时未提供此功能)
        /// </summary>
        /// <param name="package"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            //物流商暂时未提供此功能

            if (Helper.ValidationLogin())
            {
                var data = Helper.GetAccount();
                var jsonStr = JsonConvert.SerializeObject(new { trackingNumber=package.TrackingNumber }) ;
            }
            // Reached whether or not the login check passes, so every call ends with
            // NotSupportedException.
            throw new NotSupportedException("物流商暂时未提供此功能");
        }

        /// <summary>
        /// 获取标签
        /// </summary>
        /// <param name="packageList"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // Returns false without opening a window when Helper.ValidationLogin fails.
            if (Helper.ValidationLogin())
            {
                var ids = new List<string>();
                foreach (var package in packageList)
                {
                    // The package codes are passed to PrintLabels, which sends each one as a
                    // trackingNumber.
                    ids.Add(package.PackageCode);
                }

                // ShowDialog returns a nullable bool, and only an explicit true counts as success.
                // A dialog closed after an error or without a result returns false.
                return new PrintLabels(ids.ToArray()).ShowDialog() == true;


            }
            return false;
        }

        public void Dispose(){}

        public delegate bool Del(LogisticsPackage[] packageList);
    }
}
