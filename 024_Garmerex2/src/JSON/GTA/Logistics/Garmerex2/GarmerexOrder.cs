/*
 * Holds one order in the carrier's field layout. It is built from a LogisticsOrder2 and serialized
 * into the RecList of a PreInputSet request. The constructor keeps the source order and the ISP
 * flag, then calls Reset, which copies receiver, goods and declared values across and fills in
 * fixed defaults. The dialog may then edit the fields before submission. Properties marked
 * JsonIgnore stay local, while GarmerexRequestOrder writes IsSubmitted and ErrorMessage back after
 * posting.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 提交给物流商的一个订单（PreInputSet 的 RecList 项），由 LogisticsOrder2 生成；属性名即报文字段名。
    /// </summary>
    public class GarmerexOrder : INotifyPropertyChanged
    {
        /// <summary>
        /// Fixed at construction, so every Reset restores the same iSP_Type.
        /// </summary>
        private readonly bool _isISP;
        private string _cEmsKind;

        public GarmerexOrder(LogisticsOrder2 order, LogisticsCompany company, bool isISP)
        {
            // Reset reads Source straight away, so a null order must be rejected before it runs.
            if (order == null) throw new ArgumentNullException("order");
            Source = order;
            _isISP = isISP;
            Reset();
        }

        /// <summary>
        /// Raised only by the cEmsKind setter, and only when the value actually changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [JsonIgnore]
        public LogisticsOrder2 Source { get; private set; }

        [JsonIgnore]
        public bool IsSubmitted { get; set; }

        [JsonIgnore]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 0 表示新增
        /// </summary>
        public int iID { get; set; }

        public GarmerexISPType iSP_Type { get; set; }

        public GarmerexItemType nItemType { get; set; }

        public GarmerexLanguage nLanguage { get; set; }

        public GarmerexPayWay nPayWay { get; set; }

        /// <summary>
        /// 渠道
        /// </summary>
        public string cEmsKind
        {
            get { return _cEmsKind; }
            set
            {
                if (_cEmsKind != value)
                {
                    _cEmsKind = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("cEmsKind"));
                }
            }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string cNum { get; set; }

        /// <summary>
        /// 目的地（国家中文名）
        /// </summary>
        public string cDes { get; set; }

        public string cReceiver { get; set; }

        public string cRAddr { get; set; }

        public string cRCity { get; set; }

        public string cRProvince { get; set; }

        public string cRPostcode { get; set; }

        /// <summary>
        /// 国家英文名
        /// </summary>
        public string cRCountry { get; set; }

        public string cRPhone { get; set; }

        public string cREMail { get; set; }

        /// <summary>
        /// 中文品名
        /// </summary>
        public string cGoods { get; set; }

        /// <summary>
        /// 英文品名
        /// </summary>
        public string cGoodsA { get; set; }

        public int iQuantity { get; set; }

        /// <summary>
        /// 申报价值
        /// </summary>
        public double fPrice { get; set; }

        public double fWeight { get; set; }

        public string cMemo { get; set; }

        /// <summary>
        /// 按原订单重新填写（渠道不变）
        /// </summary>
        public void Reset()
        {
            // Source.Receiver is used without a null check, so an order without a receiver fails
            // here. cEmsKind is never assigned in Reset, so a channel picked earlier survives a
            // reset.
            var receiver = Source.Receiver;
            iID = 0;
            iSP_Type = _isISP ? GarmerexISPType.ISP : GarmerexISPType.None;
            nItemType = GarmerexItemType.Package;
            nLanguage = GarmerexLanguage.None;
            nPayWay = GarmerexPayWay.Monthly;
            cNum = Source.Number;
            // A missing Country leaves both cDes and cRCountry null rather than failing.
            cDes = receiver.Country != null ? receiver.Country.NameCN : null;
            cRCountry = receiver.Country != null ? receiver.Country.NameEN : null;
            cReceiver = receiver.Name;
            cRAddr = receiver.Street;
            cRCity = receiver.City;
            cRProvince = receiver.Province;
            cRPostcode = receiver.Postcode;
            // Joins the non-blank phone numbers with a slash: Tel "123" and Mobile "456" give
            // "123/456", a blank Mobile gives "123", and both blank give an empty string.
            cRPhone = string.Join("/", new[] { receiver.Tel, receiver.Mobile }.Where(p => !string.IsNullOrWhiteSpace(p)));
            cREMail = receiver.Email;
            cGoods = Source.TradeNameCN;
            cGoodsA = Source.TradeName;
            iQuantity = Source.Quantity;
            fPrice = Source.DeclareValue;
            fWeight = Source.DeclareWeight;
            cMemo = Source.Remark;
        }
    }
}
