/*
 * View model behind the CreateOrder window: it wraps each incoming LogisticsOrder2 in an
 * AdakdOrder, fetches the carrier's channel list once the window loads, and submits orders.
 * Loading runs GetLogisticsWays through ThreadProxy. Its callback either closes the window,
 * retries after a new account is entered, or stores Channels and calls MappingWays to preselect
 * each order's EMSKIND from its old shipping way. Requests are hand-built JSON signed with an MD5
 * over account id, timestamp and key, and posted to Helper.doApp1. IsWaiting and WaitMessage raise
 * PropertyChanged so the window can show progress.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Adakd2EUB
{
    public class ViewModels : INotifyPropertyChanged
    {
        /// <summary>
        /// Bound list of editable orders, one per entry of Source, in the same order.
        /// </summary>
        private ObservableCollection<AdakdOrder> _orders;
        /// <summary>
        /// Channel names returned by the server, filtered to those containing E邮宝; null until the
        /// first successful load.
        /// </summary>
        private ReadOnlyCollection<string> _channels;

        private IList<Country2> _countrys;
        private List<MyType> _itemTypes;

        /// <summary>
        /// Backing delegate for the explicit PropertyChanged event; NonSerialized keeps subscribers
        /// out of any serialized form of this object.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Window whose DialogResult is set to false to close it when channels can't be loaded or
        /// the user gives up on credentials.
        /// </summary>
        private CreateOrder _owner;
        private ReadOnlyCollection<LogisticsOrder2> Source { get; set; }
        /// <summary>
        /// Passed to LogisticsHelper.Mapping together with LogisticsCompany.AdakdEUB.
        /// </summary>
        private ShopType ShopType { get; set; }

        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = createOrder;
            Source = datas;
            ShopType = type;

            var temp = new List<AdakdOrder>();
            foreach (var item in datas)
            {
                var order = new AdakdOrder(item);
                temp.Add(order);
            }
            Orders = new ObservableCollection<AdakdOrder>(temp);
            // Channel loading starts only once the window has loaded.
            createOrder.Loaded += owner_Loaded;
        }

        #region 业务数据

        //国家
        public IList<Country2> Countrys
        {
            get
            {
                // Both lookups are fetched on first read and then cached in their field.
                if (this._countrys == null)
                {
                    this._countrys = Country2Collection.Current;
                }
                return this._countrys;
            }
        }
        //申报类别
        public List<MyType> ItemTypes 
        {
            get
            {
                if (this._itemTypes == null)
                {
                    this._itemTypes = AdakdOrder.ItemTypes;
                }
                return this._itemTypes;
            }     
        }

        #endregion

        private void owner_Loaded(object sender, RoutedEventArgs e)
        {
            ThreadProxy.Execute<string[]>(GetLogisticsWays, GetLogisticsWayCallback);
        }

        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                // A rejected account lets the user re-enter it. A confirmed dialog starts the
                // whole load again through this same callback, so the prompt can repeat until the
                // account works or the user declines.
                if (obj.Error is UnlicensedException)
                {
                    if (MessageBoxHelper.Confirm("你输入的客户Id或授权码不正确，是否重新输入？"))
                    {
                        InputClientAccount view = new InputClientAccount();
                        bool? b = view.ShowDialog();
                        if (b == true)
                        {
                            ThreadProxy.Execute<string[]>(GetLogisticsWays, GetLogisticsWayCallback);
                        }
                        else
                        {
                            if (_owner.IsOpen())
                            {
                                _owner.DialogResult = false;
                            }
                        }

                    }
                    else
                    {
                        if (_owner.IsOpen())
                        {
                            _owner.DialogResult = false;
                        }
                    }

                }
                else
                {
                    // Any other failure, such as NotFoundServiceException from an unreachable
                    // service, is shown and closes the window.
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);

                    if (_owner.IsOpen())
                    {
                        _owner.DialogResult = false;
                    }
                }
            }
            else
            {
                var arrWays = (string[])obj.Result;
                // Null also covers a failed login check or a list with no matching names; unlike
                // the error paths, this closes the window without checking IsOpen.
                if (arrWays == null || arrWays.Length < 1)
                {
                    _owner.DialogResult = false;
                }
                else
                {
                    Channels = new ReadOnlyCollection<string>(arrWays);
                    this.MappingWays();
                }
            }
        }

        public void MappingWays()
        {
            // Select(c => c) just copies the channels into an array for Mapping.
            string[] availbaleWays = this.Channels.Select(c => c).ToArray();
            // Each distinct old shipping way is mapped once; each order then looks up its own way
            // in the returned dictionary.
            string[] shippingWays = this.Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray();

            var dict = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.AdakdEUB, shippingWays, availbaleWays, true);
            // A null mapping leaves every EMSKIND as it was.
            if (dict != null)
            {
                foreach (var order in this.Orders)
                {
                    // First throws InvalidOperationException if no channel equals the mapped name,
                    // so Mapping must return values drawn from availbaleWays.
                    order.EMSKIND = this.Channels.First(p => p == dict[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        private string[] GetLogisticsWays()
        {
            // IsWaiting is set from the worker and is always reset in finally, even when an
            // exception escapes.
            IsWaiting = true;
            WaitMessage = JSON.GTA.Lang.LoadingShippingWays;
            try
            {
                if (Helper.ValidationLogin())
                {
                    using (WebClient client = new WebClient())
                    {
                        long timestamp = Helper.ToTimestamp();
                        string[] arrNum = Helper.GetClientAccount();
                        string josnstr = GetJosnStr(timestamp, arrNum);
                        string response = null;
                        try
                        {
                            // Any transport failure is replaced by NotFoundServiceException, which
                            // the callback reports as a plain error.
                            response = Encoding.UTF8.GetString(client.UploadData(Helper.doApp1, Encoding.UTF8.GetBytes(josnstr)));
                        }
                        catch
                        {
                            throw new NotFoundServiceException();
                        }

                        if (response != null)
                        {
                            JObject jo = JObject.Parse(response);
                            // A positive ReturnValue means the list is present. Zero or negative
                            // is treated as a bad id or key and raises UnlicensedException, which
                            // drives the re-entry prompt.
                            int count = jo["ReturnValue"].Value<int>();
                            if (count > 0)
                            {
                                JArray arry = jo["List"].Value<JArray>();
                                List<string> list = new List<string>();
                                foreach (JToken item in arry)
                                {
                                    string name = item["oName"].Value<string>();
                                    // Only channel names containing E邮宝 are kept, so a list of
                                    // other channels yields null.
                                    if (name.Contains("E邮宝"))
                                    {
                                        list.Add(name);
                                    }
                                }
                                if (list != null && list.Count > 0)
                                {
                                    return list.ToArray();
                                }
                            }
                            else
                            {
                                throw new UnlicensedException("用户Id或授权密钥不正确!");
                            }
                        }
                    }
                }
                // Reached when login validation fails, the response is null, or no name matched.
                return null;
            }
            finally
            {
                IsWaiting = false;
                WaitMessage = string.Empty;
            }
        }

        private string GetJosnStr(long timestamp, string[] datas)
        {
            #region json数据
            // Signature input is id + timestamp + key as text; for example, id 123, timestamp 42
            // and key abc hash "12342abc".
            string MD5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
            //取product信息
            StringBuilder sbProd = new StringBuilder();
            sbProd.Append("{\"RequestName\":\"EmsKindList\",");
            // icID and TimeStamp are written without quotes, so the stored id must be numeric text
            // for the request to be valid JSON.
            sbProd.Append("\"icID\":" + datas[0] + ",");
            sbProd.Append("\"TimeStamp\":" + timestamp + ",");
            sbProd.Append("\"MD5\":\"" + MD5 + "\"}");

            return sbProd.ToString();
            #endregion
        }





        public ObservableCollection<AdakdOrder> Orders
        {
            get
            {
                return this._orders;
            }
            set
            {
                // Notifications fire only when the reference changes; mutating the same collection
                // raises nothing from this setter.
                if (this._orders != value)
                {
                    this._orders = value;
                    this.OnPropertyChanged("Orders");
                }
            }
        }

        public ReadOnlyCollection<string> Channels
        {
            get
            {
                return this._channels;
            }
            set
            {
                if (this._channels != value)
                {
                    this._channels = value;
                    this.OnPropertyChanged("Channels");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this._propertyChanged += value;
            }
            remove
            {
                this._propertyChanged -= value;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _isWaiting = false;
        public bool IsWaiting
        {
            get
            {
                return _isWaiting;
            }
            set
            {
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }

            }
        }

        private string _waitMessage;
        public string WaitMessage
        {
            get
            {
                return _waitMessage;
            }
            set
            {
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    OnPropertyChanged("WaitMessage");
                }
            }
        }

        private bool submit(AdakdOrder order)
        {
            // Preconditions, in order: order.Error is blank, the login check passes, and the order
            // is not already submitted. Only a non-blank Error sets an ErrorMessage on refusal;
            // the other two cases return false silently.
            if (string.IsNullOrWhiteSpace(order.Error))
            {
                if (Helper.ValidationLogin())
                {
                    if (!order.IsSubmitted)
                    {
                        //设置时间戳
                        long timestamp = Helper.ToTimestamp();

                        // The timestamp and account are read once so the signature and the
                        // TimeStamp field in GetRequestData match.
                        string[] datas = Helper.GetClientAccount();
                        string prodData = GetRequestData(order, timestamp, datas);

                        string response = null;
                        // 创建一个新的WebClient实例。 
                        try
                        {
                            using (WebClient client = new WebClient())
                            {
                                response = Encoding.UTF8.GetString(client.UploadData(Helper.doApp1, Encoding.UTF8.GetBytes(prodData)));
                                JObject jo = JObject.Parse(response);
                                int ok = jo["ReturnValue"].Value<int>();
                                int errorCount = jo["OK"].Value<int>();
                                JArray errList = jo["ErrList"].Value<JArray>();

                                // Success needs a positive ReturnValue and OK equal to 1; the new
                                // number is then read from ErrList[0].cNo.
                                if (ok > 0 && errorCount == 1)
                                {
                                    var trNumber = errList[0]["cNo"].Value<string>();
                                    if (!string.IsNullOrWhiteSpace(trNumber))
                                    {
                                        // With a number, the order gets a NewLogistics carrying it
                                        // plus the channel, price, weight and the order's
                                        // TrackingNumber. A blank cNo still records the result,
                                        // but with the first and fifth arguments null. Either way,
                                        // IsSubmitted then blocks a second submit.
                                        order.Source.NewLogistics = new LogisticsResult2(
                                            trNumber,
                                            order.EMSKIND,
                                            order.FPrice,
                                            order.FWeight,
                                            order.TrackingNumber,
                                            order.EMSKIND,
                                            null,
                                            null
                                            );
                                    }
                                    else
                                    {
                                        order.Source.NewLogistics = new LogisticsResult2(
                                            null,
                                            order.EMSKIND,
                                            order.FPrice,
                                            order.FWeight,
                                            null,
                                            order.EMSKIND,
                                            null,
                                            null
                                            );
                                    }
                                    order.IsSubmitted = true;
                                    return true;
                                }
                                else
                                {
                                    // On failure the server's cMess wins. If it is blank, the
                                    // ReturnValue code is translated through
                                    // Helper.GetErrorMessage; for example, a ReturnValue of -2 is
                                    // looked up as "-2".
                                    var error = errList[0]["cMess"].Value<string>();
                                    if (string.IsNullOrWhiteSpace(error))
                                    {
                                        order.ErrorMessage = Helper.GetErrorMessage(ok.ToString());
                                    }
                                    else
                                    {
                                        order.ErrorMessage = error;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Parse errors and missing fields also land here. If a body was
                            // received it is shown raw; otherwise a fixed connection message is
                            // used.
                            if (!string.IsNullOrWhiteSpace(response))
                            {
                                order.ErrorMessage = response;
                            }
                            else
                            {
                                order.ErrorMessage = "服务器链接异常，请稍后再试或者联系艾递爱国际客服！";
                            }

                        }
                    }
                }
            }
            else
            {
                order.ErrorMessage = "有必填字段未输入，请输入后再提交！";
            }

            // Every path except a successful submission ends here with false.
            return false;
        }

        private string GetNoRequestDatas(string[] datas, long timestamp, string cEmsKind)
        {

            // Builds a DoGetNo request for one channel with the same signed header and iType 0;
            // cEmsKind is the only quoted extra field.
            StringBuilder sbNo = new StringBuilder();
            string MD5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
            sbNo.Append("{\"RequestName\":\"DoGetNo\",");
            sbNo.Append("\"icID\":" + datas[0] + ",");
            sbNo.Append("\"TimeStamp\":" + timestamp + ",");
            sbNo.Append("\"MD5\":\"" + MD5 + "\",");
            sbNo.Append("\"cEmsKind\":\"" + cEmsKind + "\",");
            sbNo.Append("\"iType\":0}");

            return sbNo.ToString();
        }

        public bool Submit(AdakdOrder order)
        {
            // Runs synchronously on the calling thread between the two IsWaiting changes.
            IsWaiting = true;
            WaitMessage = JSON.GTA.Lang.SubmittingOrder;
            var result = this.submit(order);
            IsWaiting = false;
            return result;
        }



        private string GetRequestData(AdakdOrder order, long timestamp, string[] datas)
        {
            // Text values are placed between quotes as-is, so they must not contain characters
            // that JSON requires escaped. Numeric fields such as nItemType, fWeight, iQuantity and
            // fPrice are written unquoted from their ToString form.
            StringBuilder sbProd = new StringBuilder();
            string MD5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
            sbProd.Append("{\"RequestName\":\"PreInputSet\",");
            sbProd.Append("\"icID\":" + datas[0] + ",");
            sbProd.Append("\"TimeStamp\":" + timestamp + ",");
            sbProd.Append("\"MD5\":\"" + MD5 + "\",");
            sbProd.Append("\"RecList\":[{");
            sbProd.Append("\"iID\":0,");
            // nItemType takes ItemType.Name, not Value, so that Name must be number text.
            sbProd.Append("\"nItemType\":" + order.ItemType.Name + ",");//申报类别
            sbProd.Append("\"nLanguage\":0,");//1 英文转换中文，0 有中文不转换2 中文转英文
            sbProd.Append("\"cEmsKind\":\"" + order.EMSKIND + "\",");
            // The destination uses the Chinese country name, while cRCountry uses the English one.
            sbProd.Append("\"cDes\":\"" + order.Rcountry.NameCN + "\",");
            sbProd.Append("\"fWeight\":" + order.FWeight + ",");
            sbProd.Append("\"cReceiver\":\"" + order.Receiver + "\",");
            // Only Street1 is sent as the address.
            sbProd.Append("\"cRAddr\":\"" + order.Street1 + "\",");
            sbProd.Append("\"cRCity\":\"" + order.RCity + "\",");

            sbProd.Append("\"cRPostcode\":\"" + order.RPostCode + "\",");
            sbProd.Append("\"cRProvince\":\"" + order.RProvince + "\",");

            sbProd.Append("\"cRCountry\":\"" + order.Rcountry.NameEN + "\",");
            sbProd.Append("\"cRPhone\":\"" + order.RPhone + "\",");
            sbProd.Append("\"cRSms\":\"" + order.RSMS + "\",");
            sbProd.Append("\"cGoods\":\"" + order.CGoods + "\",");
            sbProd.Append("\"cGoodsA\":\"" + order.CGoodsA + "\",");
            sbProd.Append("\"iQuantity\":" + order.IQuantity + ",");
            sbProd.Append("\"fPrice\":" + order.FPrice + ",");
            sbProd.Append("\"cNum\":\"" + order.NUM + "\"}]}");
            return sbProd.ToString();
        }

        private void WriteElement(XmlWriter writer, string name, string value)
        {
            // Blank values produce no element at all rather than an empty one.
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteElementString(name, value);
            }
        }

        private string GetStreet(AdakdOrder order)
        {
            // Joins the non-blank street lines with the platform newline; Street1 "A" and a blank
            // Street2 give just "A".
            return string.Join(Environment.NewLine, new string[] { order.Street1, order.Street2 }.Where(str => !string.IsNullOrWhiteSpace(str)));
        }


        internal bool Submit(AdakdOrder[] orders)
        {
            bool flag = false;

            IsWaiting = true;
            WaitMessage = JSON.GTA.Lang.SubmittingOrder;
            // Orders are submitted in sequence and flag is overwritten each time, so the result
            // reflects only the last order; an empty array returns false.
            foreach (var order in orders)
            {
                flag = this.submit(order);
            }
            IsWaiting = false;

            return flag;
        }


    }

}
