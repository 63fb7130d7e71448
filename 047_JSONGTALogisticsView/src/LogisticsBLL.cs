/*
 * Defines which account fields a carrier needs, and the per-carrier business object behind
 * ordering and printing. CreateInstance picks a subclass for two carriers and the base class for
 * the rest. The caller then sets Account, and optionally LogisticsRule, before calling
 * GetChannels, Sumbit or Print. Each of those builds a fresh LogisticsApi for the company and
 * converts Account first. Subclasses change the submit-parameter type or add queries built on
 * GetChannels. Sumbit writes the carrier's answer back into the order and its source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.Extensions;
using JSON.LogisticsDock;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// 物流账号需要填写的项，登录窗口按组合名（如 AccountId_AccountSecretKey）取数据模板
    /// </summary>
    [Flags]
    public enum ClientAccountFields
    {
        /// <summary>
        /// Each member is its own bit, so members combine with OR: AccountId | AccountSecretKey is
        /// 1 + 8 = 9.
        /// </summary>
        AccountId = 1,
        AccountName = 2,
        AccountPassword = 4,
        AccountSecretKey = 8,
        AccountOther1 = 16,
        AccountOther2 = 32
    }

    /// <summary>
    /// 物流业务：一家物流公司的下单参数、打印参数、账号、渠道、提交与打印，
    /// 经由物流对接层（JSON.LogisticsDock）中与物流公司同名的接口完成。
    /// </summary>
    public class LogisticsBLL
    {
        /// <summary>
        /// 创建物流公司的业务对象
        /// </summary>
        public static LogisticsBLL CreateInstance(LogisticsCompany company)
        {
            // Only ChuKou1 and SmtOnlineDelivery get subclasses; any other company uses the base
            // behaviour. The constructor is protected, so outside code creates instances here.
            switch (company)
            {
                case LogisticsCompany.ChuKou1:
                    return new ChuKou1LogisticsBLL();
                case LogisticsCompany.SmtOnlineDelivery:
                    return new SmtOnlineDeliveryLogisticsBLL();
                default:
                    return new LogisticsBLL(company);
            }
        }

        protected LogisticsBLL(LogisticsCompany company)
        {
            Company = company;
        }

        public LogisticsCompany Company { get; private set; }

        /// <summary>
        /// 当前使用的物流账号
        /// </summary>
        public LogisticsClientAccount Account { get; set; }

        /// <summary>
        /// 当前使用的物流规则（渠道名称）
        /// </summary>
        public LogisticsRule LogisticsRule { get; set; }

        /// <summary>
        /// 物流账号需要填写的项
        /// </summary>
        public virtual ClientAccountFields ClientAccountFields
        {
            // By default the id and the secret key are required, 9 as a flags value. The property
            // is virtual, so a subclass can override it.
            get { return ClientAccountFields.AccountId | ClientAccountFields.AccountSecretKey; }
        }

        /// <summary>
        /// 是否e邮宝类物流（使用国内地址）
        /// </summary>
        public virtual bool IsEUB
        {
            get { return false; }
        }

        /// <summary>
        /// 是否需要揽件地址
        /// </summary>
        public virtual bool HasPackup
        {
            get { return false; }
        }

        /// <summary>
        /// 是否需要寄件人地址
        /// </summary>
        public virtual bool HasSender
        {
            get { return false; }
        }

        /// <summary>
        /// 是否需要物流账号
        /// </summary>
        public virtual bool HasAccount
        {
            get { return true; }
        }

        public virtual SubmitParameterBase CreateSubmitParameters()
        {
            return new SubmitParameterBase();
        }

        /// <summary>
        /// 由规则保存的下单参数（JSON）还原，未保存时为默认参数
        /// </summary>
        public SubmitParameterBase CreateSubmitParameters(string logisticsSubmitParameter)
        {
            // The virtual overload supplies both the defaults and the runtime type to deserialize
            // into, so JSON saved for ChuKou1 is read back as Chukou1SubmitParameter rather than
            // the base type. A blank string returns the defaults.
            SubmitParameterBase submitParameters = CreateSubmitParameters();
            if (string.IsNullOrWhiteSpace(logisticsSubmitParameter))
                return submitParameters;
            return (SubmitParameterBase)JsonConvert.DeserializeObject(logisticsSubmitParameter, submitParameters.GetType());
        }

        public virtual PrintParameterBase CreatePrintParameters()
        {
            return new PrintParameterBase();
        }

        protected LogisticsApi CreateApi()
        {
            // A new API object is created on every call, using the company converted to the dock's
            // enum and the EUB flag.
            return LogisticsApi.CreateLogisticsService(Company.ToEmun<LogisticsCompanyLDO>(), IsEUB);
        }

        protected static LogisticsAccountLDO ConvertToAccountLDO(LogisticsClientAccount account)
        {
            // A missing account is reported as an exception, so every API call that converts
            // Account fails until an account is chosen.
            if (account == null)
                throw new Exception("请选择物流账号！");
            // An id of 0 or less is sent as null: 0 gives null, and 57 gives "57". Name, password
            // and secret key are copied as they are.
            return new LogisticsAccountLDO
            {
                Id = account.AccountId > 0 ? account.AccountId.ToString() : null,
                Name = account.AccountName,
                Password = account.AccountPassword,
                SecretKey = account.AccountSecretKey
            };
        }

        /// <summary>
        /// 当前账号开通的渠道
        /// </summary>
        public LogisticsChannel[] GetChannels()
        {
            // Each channel is copied field by field into the contract type: name, value, warehouse
            // code and warehouse name.
            return CreateApi().GetChannels(ConvertToAccountLDO(Account))
                .Select(p => new LogisticsChannel { Name = p.Name, Value = p.Value, WHCode = p.WHCode, WHName = p.WHName })
                .ToArray();
        }

        /// <summary>
        /// 到物流商验证账号，通过后保存到软件服务器
        /// </summary>
        public bool VerifyAndSaveAccount(LogisticsClientAccount account)
        {
            // Verification uses the account passed in, not the Account property. The account is
            // saved only after the carrier accepts it; a rejection returns false without saving.
            if (!CreateApi().VerifyAccount(ConvertToAccountLDO(account)))
                return false;
            ApiClient.GetLogisticsClient().SaveAccount(account);
            return true;
        }

        /// <summary>
        /// 提交订单，成功后订单的 Source.NewLogistics 为物流商返回的跟踪号
        /// </summary>
        public LogisticsSubmitReslut Sumbit(LogisticsOrder order)
        {
            SubmitResultLDO result = CreateApi().SubmitOrder(ConvertToAccountLDO(Account), CreateOrderLDO(order));
            // A null result becomes an exception that names the order number, and the order is
            // left unchanged.
            if (result == null)
                throw new Exception(string.Format("订单{0}提交失败！", order.Number));

            // The rule's way name wins when it is set and not blank. Otherwise the way the carrier
            // reports is kept.
            string shippingWay = LogisticsRule != null && !string.IsNullOrWhiteSpace(LogisticsRule.LogisticsWayName) ? LogisticsRule.LogisticsWayName : result.ShippingWay;
            // The tracking number and post account id go onto the order. The same values, plus
            // weight and return office, form the source's new logistics result, and the source is
            // then marked submitted.
            order.TrackingNumber = result.TrackNo;
            order.Other1 = result.PostAccountId;
            order.Source.NewLogistics = new LogisticsResult2(result.TrackNo, shippingWay, null, result.Weight.ToDouble(), result.PostAccountId, result.PostAccountName, result.PostAccountAddress, result.ReturnPostOffice);
            order.Source.IsSubmited = true;
            return new LogisticsSubmitReslut(order.Source, Company, order.Source.NewLogistics);
        }

        /// <summary>
        /// 打印标签：物流商返回标签的网址（或文件）后打开
        /// </summary>
        public void Print(PrintParameterBase printParameter, LogisitcsQueryCondition[] conditions)
        {
            // Each condition is identified by its tracking number, falling back to its order
            // number when the tracking number is blank: tracking "" with number "A1" gives "A1".
            var numbers = conditions.Select(p => string.IsNullOrWhiteSpace(p.TrackingNumber) ? p.Number : p.TrackingNumber).ToList();
            string label = CreateApi().PrintLabel(ConvertToAccountLDO(Account),
                new PrintParameterLDO { Label = printParameter.Label, IsInvoice = printParameter.IsInvoice }, numbers);
            // An empty label becomes an exception. Otherwise the returned address or file is
            // opened.
            if (string.IsNullOrWhiteSpace(label))
                throw new Exception("物流商未返回标签！");
            LogisticsClientHelper.OpenUri(label);
        }

        /// <summary>
        /// 转换为物流对接层的订单
        /// </summary>
        protected virtual LogisticsOrderLDO CreateOrderLDO(LogisticsOrder order)
        {
            // Receiver and its country may be null; the company and country names then go out as
            // null instead of throwing.
            var receiver = order.Source.Receiver;
            var country = receiver == null ? null : receiver.Country;
            // Declared values and weights are cast to decimal, and Quantity is the sum over all
            // products, 0 for an empty list. The channel name comes from the rule when its way
            // name is set and otherwise from the order's way. The second argument is always the
            // order's own way.
            return new LogisticsOrderLDO
            {
                Number = order.Number,
                TrackingNumber = order.TrackingNumber,
                Contact = order.Name,
                Company = receiver == null ? null : receiver.Company,
                Street1 = order.Street1,
                Street2 = order.Street2,
                City = order.City,
                Province = order.Province,
                Postcode = order.Postcode,
                CountryCode = order.Country,
                CountryCn = country == null ? null : country.NameCN,
                CountryEn = country == null ? null : country.NameEN,
                Tel = order.Tel,
                Mobile = order.Mobile,
                Email = order.Email,
                Remark = order.Remark,
                DeclaleValue = (decimal)order.Source.DeclareValue,
                DeclaleWeight = (decimal)order.Source.DeclareWeight,
                Quantity = order.ProductList.Sum(p => p.Quantity),
                LogisticsWay = new LogisticsChannelLDO(LogisticsRule == null || string.IsNullOrWhiteSpace(LogisticsRule.LogisticsWayName) ? order.LogisticsWay : LogisticsRule.LogisticsWayName, order.LogisticsWay),
                ProductList = new ObservableCollection<OrderProductLDO>(order.ProductList.Select(p => new OrderProductLDO
                {
                    ProductId = p.ProductId,
                    OrderID = p.OrderId,
                    ProductName = p.Title,
                    ImageUri = p.ImageUri,
                    TradeNameEn = p.TradeNameEn,
                    TradeNameCn = p.TradeNameCn,
                    SkuCode = p.SkuCode,
                    SkuProperties = p.SkuProperties,
                    Quantity = p.Quantity,
                    Unit = p.Unit,
                    UnitPrice = p.UnitPrice.ToString(),
                    DeclareValue = (decimal)p.DeclareValue,
                    DeclareWeight = (decimal)p.DeclareWeight,
                    HSCode = p.HSCode,
                    Remark = p.Remark
                })),
                Sender = ConvertToAddressLDO(order.Sender),
                Pickup = ConvertToAddressLDO(order.Pickup)
            };
        }

        /// <summary>
        /// A null address passes through as null. The country code is looked up in
        /// Country2Collection.Current, and a null lookup leaves both country names null.
        /// </summary>
        private static LogisticsAddressLDO ConvertToAddressLDO(LogisticsAddress address)
        {
            if (address == null)
                return null;
            var country = Country2Collection.Current[address.Country];
            return new LogisticsAddressLDO
            {
                AliIM = address.AliIM,
                City = address.City,
                CountryCode = address.Country,
                CountryCnName = country == null ? null : country.NameCN,
                CountryEnName = country == null ? null : country.NameEN,
                County = address.County,
                Email = address.Email,
                Mobile = address.Mobile,
                Name = address.Name,
                Postcode = address.Postcode,
                Province = address.Province,
                Street = address.Street,
                Tel = address.Tel
            };
        }
    }

    /// <summary>
    /// 出口易：下单参数带仓库（由账号开通的渠道得到）
    /// </summary>
    public class ChuKou1LogisticsBLL : LogisticsBLL
    {
        public ChuKou1LogisticsBLL()
            : base(LogisticsCompany.ChuKou1)
        {
        }

        public override SubmitParameterBase CreateSubmitParameters()
        {
            // Saved rule parameters for this carrier deserialize into Chukou1SubmitParameter.
            return new Chukou1SubmitParameter();
        }

        /// <summary>
        /// 账号开通渠道所在的仓库：仓库代码与名称
        /// </summary>
        public Dictionary<string, string> GetLocations()
        {
            // Warehouses are collected from the account's channels, skipping blank codes. When
            // several channels share a code, the first channel's name is kept. Like GetChannels,
            // this needs Account to be set.
            var locations = new Dictionary<string, string>();
            foreach (var channel in GetChannels().Where(p => !string.IsNullOrWhiteSpace(p.WHCode)))
            {
                if (!locations.ContainsKey(channel.WHCode))
                    locations.Add(channel.WHCode, channel.WHName);
            }
            return locations;
        }
    }

    /// <summary>
    /// 速卖通线上发货：下单参数带是否上门揽收
    /// </summary>
    public class SmtOnlineDeliveryLogisticsBLL : LogisticsBLL
    {
        public SmtOnlineDeliveryLogisticsBLL()
            : base(LogisticsCompany.SmtOnlineDelivery)
        {
        }

        public override SubmitParameterBase CreateSubmitParameters()
        {
            // Saved rule parameters for this carrier deserialize into
            // SmtOnlineDeliverySubmitParameter.
            return new SmtOnlineDeliverySubmitParameter();
        }
    }
}
