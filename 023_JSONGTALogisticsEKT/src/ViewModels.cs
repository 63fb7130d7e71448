/*
 * Drives the EKT order-submission window. Each LogisticsOrder2 is wrapped in an Order, and the
 * owner's Loaded event starts the getShippingMethod query through ThreadProxy; its callback stores
 * the channels and lets MappingWays preselect one per order. Submit checks each order, sends
 * createOrder and writes the returned tracking data back to the order's source. Both services go
 * through CallService, which puts JSON parameters into a SOAP envelope and reads JSON back out of
 * the reply text.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Xml;

namespace JSON.GTA.Logistics.EKT
{
    /// <summary>
    /// 提交窗口的数据：订单、渠道（getShippingMethod）、渠道映射和下单（createOrder）。
    /// </summary>
    class ViewModels : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private readonly CreateOrder _owner;

        /// <summary>
        /// datas must not be null, since it is enumerated here; Source keeps the original list,
        /// which MappingWays reads for the old shipping ways.
        /// </summary>
        public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = owner;
            Source = datas;
            ShopType = type;
            Orders = new ObservableCollection<Order>(datas.Select(d => new Order(d)).ToArray());
            // 渠道在窗口显示后加载，加载失败时回调可以关闭对话框。
            owner.Loaded += owner_Loaded;
        }

        public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

        public ShopType ShopType { get; private set; }

        public ObservableCollection<Order> Orders { get; private set; }

        /// <summary>
        /// 是否验货（订单的 Verify）
        /// </summary>
        public Map[] Verifys
        {
            get { return new[] { new Map("新建并审核", "1"), new Map("新建不审核", "0") }; }
        }

        /// <summary>
        /// 强制验货（订单的 ForceVerify）
        /// </summary>
        public Map[] ForceVerifys
        {
            get { return new[] { new Map("强制", "1"), new Map("不强制", "0") }; }
        }

        private ReadOnlyCollection<ETKChannel> _channels;
        public ReadOnlyCollection<ETKChannel> Channels
        {
            get { return _channels; }
            set
            {
                if (_channels != value)
                {
                    _channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }

        private void owner_Loaded(object sender, RoutedEventArgs e)
        {
            // ThreadProxy runs GetChannels and passes its result or its exception to
            // GetChannelsCallback.
            ThreadProxy.Execute(GetChannels, GetChannelsCallback, null);
        }

        private ETKChannel[] GetChannels()
        {
            // A failed login check returns null, which the callback treats like an empty channel
            // list and ends the dialog with a false result.
            if (Helper.ValidationLogin())
            {
                JObject jo = CallService("getShippingMethod", null);
                // Only the exact reply "Success" counts; anything else throws with the service's
                // message, which reaches the callback as an error.
                if (jo.Value<string>("ask") == "Success")
                {
                    return jo.Value<JArray>("data").Select(c => new ETKChannel(c.Value<string>("cn_name"), c.Value<string>("en_name"), c.Value<string>("code"), c.Value<string>("warehouse_code"))).ToArray();
                }
                throw new Exception(GetErrorMessage(jo));
            }
            return null;
        }

        private void GetChannelsCallback(ThreadProxyCallbackResult obj)
        {
            // On error the message is shown and the dialog stays open with Channels unset, so no
            // channel is mapped.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, _owner);
                return;
            }
            var channels = (ETKChannel[])obj.Result;
            if (channels == null || channels.Length == 0)
            {
                _owner.DialogResult = false;
                return;
            }
            Channels = new ReadOnlyCollection<ETKChannel>(channels);
            // Runs only after Channels is set, because MappingWays does nothing while Channels is
            // null.
            MappingWays();
        }

        public void MappingWays()
        {
            if (Channels != null)
            {
                // Distinct old shipping ways are matched against channel Chinese names; the result
                // is indexed by old shipping way and yields a NameCn, and a null result leaves
                // every order's channel unchanged.
                var result = new LogisticsHelper().Mapping(ShopType, Helper.Company, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.NameCn).ToArray(), true);
                if (result != null)
                {
                    foreach (Order order in Orders)
                    {
                        // Each mapped name must belong to a loaded channel and each order's old
                        // shipping way must be a key of the result, or this line throws.
                        order.Apmethod = Channels.First(c => c.NameCn == result[order.Source.OldLogistics.ShippingWay]);
                    }
                }
            }
        }

        public bool Submit(Order order)
        {
            return submit(order);
        }

        /// <summary>
        /// 逐个提交，返回最后一个订单的结果，失败原因记在各自的 ErrorMessage。
        /// </summary>
        public bool Submit(Order[] orders)
        {
            // An empty array returns false without contacting the service.
            bool result = false;
            foreach (Order order in orders)
            {
                // Every order is tried even after a failure, and only the last outcome survives: a
                // failure followed by a success returns true.
                result = submit(order);
            }
            return result;
        }

        private bool submit(Order order)
        {
            // An order already marked submitted counts as success without another createOrder
            // call, so repeating a batch does not resend it.
            if (order.IsSubmitted)
            {
                return true;
            }
            if (order.Apmethod == null)
            {
                order.ErrorMessage = "所选物流渠道不能为空";
                return false;
            }
            // Only the first non-blank product error is kept, and the service is not called.
            string error = order.ContainProduct.Select(p => p.Error).FirstOrDefault(e => !string.IsNullOrWhiteSpace(e));
            if (!string.IsNullOrWhiteSpace(error))
            {
                order.ErrorMessage = error;
                return false;
            }
            try
            {
                order.ErrorMessage = string.Empty;
                JObject jo = CallService("createOrder", GetParams(order));
                if (jo.Value<string>("ask") == "Success")
                {
                    // The result carries tracking_no, the channel's Chinese name and order_code
                    // from the reply.
                    order.Source.NewLogistics = new LogisticsResult2(jo.Value<string>("tracking_no"), order.Apmethod.NameCn, null, null, jo.Value<string>("order_code"));
                    order.IsSubmitted = true;
                    return true;
                }
                order.ErrorMessage = GetErrorMessage(jo);
            }
            catch (Exception ex)
            {
                // Network, SOAP or JSON failures are recorded on the order instead of propagating,
                // so a batch keeps going.
                order.ErrorMessage = ex.Message;
            }
            return false;
        }

        private static string GetParams(Order order)
        {
            // The anonymous type's member names become the JSON keys exactly as written; items
            // lists each product's Sku and Count.
            var data = new
            {
                reference_no = order.CsRefNo,
                shipping_method = order.Apmethod.Code,
                warehouse_code = order.Apmethod.WareCode,
                country_code = order.Apdestination,
                province = order.Province,
                city = order.City,
                address1 = order.Address1,
                address2 = order.Address2,
                zipcode = order.ZipCode,
                name = order.ConsigneeName,
                phone = order.ApTel,
                email = order.ApEmail,
                verify = order.Verify,
                forceVerify = order.ForceVerify,
                items = order.ContainProduct.Select(p => new { product_sku = p.Sku, quantity = p.Count }).ToArray()
            };
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// callService 请求，返回其 JSON 结果（账号 [appKey, appToken]，与查询相同）。
        /// </summary>
        private static JObject CallService(string service, string paramsJson)
        {
            string[] account = Helper.GetAccountPwd();
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"http://www.example.org/Ec/\">");
            sb.Append("<SOAP-ENV:Body><ns1:callService>");
            // paramsJson is XML-escaped before insertion; for the channel query it is null, Escape
            // returns null, and the element stays empty.
            sb.Append(string.Format("<paramsJson>{0}</paramsJson>", System.Security.SecurityElement.Escape(paramsJson)));
            sb.Append(string.Format("<appToken>{0}</appToken>", account[1]));
            sb.Append(string.Format("<appKey>{0}</appKey>", account[0]));
            sb.Append(string.Format("<service>{0}</service>", service));
            sb.Append("</ns1:callService></SOAP-ENV:Body></SOAP-ENV:Envelope>");
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                var document = new XmlDocument();
                // Without an XmlResolver, external resources referenced by the reply are not
                // fetched during parsing.
                document.XmlResolver = null;
                document.LoadXml(Encoding.UTF8.GetString(client.UploadData(Helper.GetUri(), Encoding.UTF8.GetBytes(sb.ToString()))));
                // InnerText joins every text node of the reply, which must be the JSON result
                // alone for the parse to succeed.
                return JObject.Parse(document.InnerText);
            }
        }

        private static string GetErrorMessage(JObject jo)
        {
            var err = jo.Value<JObject>("Error");
            // A nested Error object takes priority over message; for example Error {errCode "E1",
            // errMessage "bad"} gives "errorCode:E1；errMessage:bad".
            return err == null ? jo.Value<string>("message") : string.Format("errorCode:{0}；errMessage:{1}", err.Value<string>("errCode"), err.Value<string>("errMessage"));
        }
    }
}
