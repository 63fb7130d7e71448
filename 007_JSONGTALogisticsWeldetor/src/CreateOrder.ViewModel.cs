/*
 * Backs the order-creation window. It wraps each incoming logistics order in an editable order.
 * When the window is loaded, it fetches the list of shipping channels from a remote service and
 * maps each order's old shipping way onto one of those channels. To submit, it builds an XML
 * document from each order, its products and the stored sender address, posts it form-encoded to a
 * remote service, and on a successful reply writes a new logistics result back onto the source
 * order. The sender address is kept in an XML file under the data folder, loaded at construction
 * and saved on request. IsWaiting and WaitMessage report progress to the bound view through change
 * notification.
 */
using JSON.GTA.BLL;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using Lang = JSON.GTA.Lang;

namespace JSON.GTA.Logistics.Weldetor {
    public partial class CreateOrder {
        private class ViewModels : INotifyPropertyChanged {
            private readonly CreateOrder _owner;
            private ReadOnlyCollection<Channels> _channels;
            private IList<Country2> _countrys;

            /// <summary>
            /// Loads the sender address first, then wraps each source order in a WeldetorOrder,
            /// keeping the order of datas. Source keeps the unwrapped list so that MappingWays can
            /// read the old shipping ways. Channel loading waits until the owner window raises
            /// Loaded.
            /// </summary>
            public ViewModels(CreateOrder owner, System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas,ShopType type) {
                LoadPickupAddress();
                _owner = owner;
                ShopType = type;
                Source = datas;
                List<WeldetorOrder> orders = new List<WeldetorOrder>();
                foreach (var data in datas) {
                    orders.Add(new WeldetorOrder(data));
                }
                Orders = new ObservableCollection<WeldetorOrder>(orders);
                owner.Loaded += new System.Windows.RoutedEventHandler(owner_Loaded);
            }

            private void owner_Loaded(object sender, System.Windows.RoutedEventArgs e) {
                // Hands GetLogisticsWays to ThreadProxy.Execute; GetLogisticsWayCallback receives
                // either its result or its error.
                ThreadProxy.Execute(GetLogisticsWays, GetLogisticsWayCallback);
            }

            /// <summary>
            /// Clears the waiting flag that GetLogisticsWays set, whether or not the call failed,
            /// and shows any error in a dialog. A null array (returned when login validation fails)
            /// or an empty array leaves Channelss and every order's channel unchanged.
            /// </summary>
            private void GetLogisticsWayCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj) {
                IsWaiting = false;
                if (obj.HasError) {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                } else {
                    var array = (Channels[])obj.Result;
                    if (array!=null&&array.Length!=0) {
                        Channelss = new ReadOnlyCollection<Channels>(array);
                        // Mapping runs only after channels arrive, because MappingWays reads
                        // Channelss both to list the target names and to find each order's
                        // channel.
                        MappingWays();
                    }
                }
            }

            public SendAddressInfo Sender { get; private set; }


            /// <summary>
            /// Load and save use the same path, so a sender saved here is read back the next time
            /// the view model is created.
            /// </summary>
            public string GetSendFileName() {
                return Path.Combine(AppUtility.DataPath, "WeldetorSendAddress.xml");
            }

            /// <summary>
            /// Any failure while reading or deserializing the file, such as a missing file, yields
            /// an empty SendAddressInfo instead of an exception. The window's PickupSetter also
            /// calls this to throw away dialog edits after a cancel.
            /// </summary>
            public void LoadPickupAddress() {
                try {
                    Sender = SerializeHelper.Deserialize<SendAddressInfo>(GetSendFileName());
                } catch {
                    Sender = new SendAddressInfo();
                }
            }

            public void SavePickupAddress() {
                SerializeHelper.Serialize(Sender, GetSendFileName());
            }

            /// <summary>
            /// Passes the distinct old shipping-way names of the source orders and the names of all
            /// loaded channels to LogisticsHelper.Mapping and gets back a dictionary from way name
            /// to channel name. Each order then receives the Channels whose Name equals its mapped
            /// value, so two orders with the same old way share one Channels instance. A null
            /// dictionary leaves every order's channel as it was.
            /// </summary>
            public void MappingWays() {
                Dictionary<string, string> dic = new LogisticsHelper().Mapping(ShopType,LogisticsCompany.乐递, (from s in Source select s.OldLogistics.ShippingWay).Distinct().ToArray(), (from c in Channelss select c.Name).ToArray(), true);
                if (dic != null) {
                    foreach (var order in Orders) {
                        order.Channel = Channelss.First(p => p.Name == dic[order.Source.OldLogistics.ShippingWay]);
                    }
                }
            }

            /// <summary>
            /// Raises a change notification only when a different collection instance is assigned.
            /// </summary>
            public ReadOnlyCollection<Channels> Channelss {
                get { return _channels; }
                set {
                    if (_channels != value) {
                        _channels = value;
                        OnPropertyChanged("Channelss");
                    }
                }
            }

            /// <summary>
            /// Sets the wait flag and message. When login validation fails it returns null without
            /// sending any request. Otherwise it posts the first element of Helper.GetCusPas and
            /// Helper.Code as a form body and parses the reply as XML. An empty or whitespace reply
            /// throws, and every failure inside is rethrown as a plain Exception that carries only
            /// the original message, which the callback then shows.
            /// </summary>
            private Channels[] GetLogisticsWays() {
                IsWaiting = true;
                WaitMessage = Lang.LoadingShippingWays;
                if (Helper.ValidationLogin()) {
                    string[] array = Helper.GetCusPas();
                    using (WebClient client = new WebClient()) {
                        try {
                            string post = string.Format("clno={0}&code={1}", array[0], Helper.Code);
                            client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                            byte[] ret = client.UploadData("http://203.0.113.10:8089/IntelinkAppWeb/HubInService", System.Text.Encoding.UTF8.GetBytes(post));
                            string json = System.Text.Encoding.UTF8.GetString(ret);
                            if (!string.IsNullOrWhiteSpace(json)) {
                                XmlDocument doc = new XmlDocument();
                                // With no resolver set, external DTDs or entities referenced by
                                // the reply are not fetched while loading.
                                doc.XmlResolver = null;
                                doc.LoadXml(json);
                                XmlNodeList nodes = doc.SelectNodes("return/hubIn");
                                List<Channels> list = new List<Channels>();
                                foreach (XmlNode node in nodes) {
                                    // For each return/hubIn node, Code comes from the first
                                    // child's text and Name from the last child's text. A node
                                    // with a single child gets the same text in both.
                                    list.Add(new Channels { Code = node.FirstChild.InnerText, Name = node.LastChild.InnerText });
                                }
                                return list.ToArray();
                            } else {
                                throw new Exception("未能获取到渠道信息，请检查账号是否填错");
                            }
                        } catch (Exception ex) {
                            throw new Exception(ex.Message);
                        }
                    }
                } else {
                    return null;
                }
            }

            #region INotifyPropertyChanged Members

            /// <summary>
            /// Explicit backing delegate for the event; NonSerialized keeps its subscribers out of
            /// binary serialization of the view model.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged {
                add { _propertyChanged += value; }
                remove { _propertyChanged -= value; }
            }

            protected virtual void OnPropertyChanged(string propertyName) {
                if (_propertyChanged != null) {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            private bool _isWaiting;

            /// <summary>
            /// Set to true by GetLogisticsWays and both Submit overloads; cleared by the channel
            /// callback and by Submit after its orders finish.
            /// </summary>
            public bool IsWaiting {
                get { return _isWaiting; }
                set {
                    if (_isWaiting != value) {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }

            private string _waitMessage;

            public string WaitMessage {
                get { return _waitMessage; }
                set {
                    if (_waitMessage != value) {
                        _waitMessage = value;
                        OnPropertyChanged("WaitMessage");
                    }
                }
            }

            #endregion

            public ShopType ShopType { get; private set; }

            public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }
            public ObservableCollection<WeldetorOrder> Orders { get; private set; }

            public ShopType Type { get; private set; }

            public SendAddressInfo Address { get; private set; }

            /// <summary>
            /// Builds Address from the current shop's default addresser; when there is none,
            /// Address stays an empty SendAddressInfo. SendAddress joins province, city and street
            /// with no separator, so province P, city C and street S give PCS.
            /// </summary>
            public void GetAddress() {
                Addresser c = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
                Address = new SendAddressInfo();
                if (c != null) {
                    Address.SendCity = c.City;
                    Address.SendAddress = c.Province + c.City + c.Address;
                    Address.SendContact = c.Name;
                    Address.SendCountry = c.Country;
                    Address.SendPostCode = c.Zip;
                    Address.SendProvince = c.Province;
                    Address.SendTel = c.Tel;
                    Address.SendMobile = c.Mobile;
                }
            }

            /// <summary>
            /// Read from Country2Collection.Current on first access, then cached in _countrys.
            /// </summary>
            public IList<Country2> Countrys {
                get {
                    if (_countrys == null) {
                        _countrys = Country2Collection.Current;
                    }
                    return _countrys;
                }
            }

            /// <summary>
            /// Brackets one submission with the waiting flag and returns that order's result.
            /// </summary>
            public bool Submit(WeldetorOrder order) {
                IsWaiting = true;
                bool ret = submit(order);
                IsWaiting = false;
                return ret;
            }

            /// <summary>
            /// Submits the orders one at a time in array order. Each order keeps its own outcome in
            /// ErrorMessage and IsSubmitted. The value returned is the last order's result, or
            /// false for an empty array.
            /// </summary>
            public bool Submit(WeldetorOrder[] orders) {
                bool ret = false;
                IsWaiting = true;
                foreach (WeldetorOrder order in orders) {
                    ret = submit(order);
                }
                IsWaiting = false;
                return ret;
            }

            /// <summary>
            /// An order that is already submitted returns true without a request, so a second
            /// submit-all skips it. An order whose Error text is not blank is not sent: the text
            /// goes into ErrorMessage and the method returns false. Exceptions raised inside the
            /// try, whether from credentials, the request or parsing, are also stored in
            /// ErrorMessage instead of propagating.
            /// </summary>
            private bool submit(WeldetorOrder order) {
                if (!order.IsSubmitted) {
                    string error = order.Error;
                    if (string.IsNullOrWhiteSpace(error)) {
                        try {
                            string[] array = LogisticsClientHelper.Read(LogisticsCompany.Weldetor);
                            // Credentials must be exactly two non-blank entries; only the first is
                            // sent, as clno.
                            if (array != null && array.Length == 2 && !string.IsNullOrWhiteSpace(array[0]) && !string.IsNullOrWhiteSpace(array[1])) {

                                string xml = GetOrderData(order, Sender);
                                // The XML is URL-encoded because it travels as the value of a
                                // single form field.
                                byte[] post = System.Text.Encoding.UTF8.GetBytes(string.Format("clno={0}&xmlContent={1}&code={2}", array[0], xml.UrlEncode(), Helper.Code));
                                string responseFromServer = null;
                                try {
                                    HttpWebRequest request = WebRequest.Create("http://203.0.113.10:8089/IntelinkAppWeb/WebService") as HttpWebRequest;
                                    request.Method = "post";
                                    request.KeepAlive = false;
                                    // Redirects are not followed and the connection is not kept
                                    // alive after this request.
                                    request.AllowAutoRedirect = false;
                                    request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                                    request.ContentLength = post.Length;
                                    Stream writer = request.GetRequestStream();
                                    writer.Write(post, 0, post.Length);
                                    writer.Flush();
                                    writer.Close();
                                    HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                                    string ct = response.Headers[HttpResponseHeader.ContentType];
                                    StreamReader responseStream = null;
                                    // The response charset comes from the Content-Type header: a
                                    // value containing gbk is decoded with Encoding.Default, and
                                    // anything else as UTF-8. A response without that header fails
                                    // at this line and is reported through the catch below.
                                    if (ct.Contains("gbk")) {
                                        responseStream = new StreamReader(response.GetResponseStream(), System.Text.Encoding.Default);
                                    } else {
                                        responseStream = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
                                    }
                                    responseFromServer = responseStream.ReadToEnd();
                                    responseStream.Close();
                                    response.Close();
                                } catch {
                                    throw new NotFoundServiceException();
                                }
                                XmlDocument appic = new XmlDocument();
                                appic.XmlResolver = null;
                                try {
                                    appic.LoadXml(responseFromServer);
                                } catch {
                                    throw new Exception(responseFromServer);
                                }
                                // A successful element equal to T counts as success. Amount and
                                // weight are sums of each product's value times its count; for
                                // example, products at price 3 with count 2 and price 5 with count
                                // 1 give an amount of 11.
                                if (string.Compare(appic.GetElementInnerText("successful"), "T") == 0) {
                                    string reference = appic.GetElementInnerText("returnrefno");
                                    double amount = 0, weight = 0;
                                    foreach (var product in order.ContainProduct) {
                                        amount += product.Amount * product.Count;
                                        weight += product.Weight * product.Count;
                                    }
                                    // A returned reference is stored as the first argument of the
                                    // new result. Without one, the result is stored with null
                                    // there and the user is told the details will follow. Either
                                    // way the order is marked submitted.
                                    if (!string.IsNullOrWhiteSpace( reference)) {
                                        order.Source.NewLogistics = new LogisticsResult2(
                                            reference,
                                            order.Channel.Name,
                                            amount,
                                            weight,
                                            null,
                                            null,
                                            null,
                                            null
                                            );
                                    }else {
                                        order.Source.NewLogistics = new LogisticsResult2(
                                            null,
                                            order.Channel.Name,
                                            amount,
                                            weight,
                                            null,
                                            null,
                                            null,
                                            null
                                            );
                                        UserInterfaceFactory.Message.ShowMessage("提示", "待后续从Ledi更新到物流信息！");
                                    }
                                    order.ErrorMessage = string.Empty;
                                    order.IsSubmitted = true;
                                    return true;
                                } else {
                                    // A successful value of F records the reply's error text. Any
                                    // other value leaves ErrorMessage as it was, and the method
                                    // falls through to return false.
                                    if (string.Compare(appic.GetElementInnerText("successful"), "F") == 0) {
                                        order.ErrorMessage = appic.GetElementInnerText("error");
                                    }
                                }
                            } else {
                                throw new Exception("账号和授权码不能为空！");
                            }
                        } catch (Exception ex) {
                            order.ErrorMessage = ex.Message;
                        }
                    } else {
                        order.ErrorMessage = error;
                    }
                    return false;
                } else {
                    return true;
                }
            }

            /// <summary>
            /// Writes body/request with one element per order field, the sender fields, and one
            /// desclist per product. The Sender parameter hides the property of the same name;
            /// submit passes that property. Weight and prices use invariant culture so the decimal
            /// separator is a dot, while counts use the current culture's ToString.
            /// </summary>
            private string GetOrderData(WeldetorOrder order, SendAddressInfo Sender) {
                string xml = string.Empty;
                using (StringWriter sw = new StringWriter()) {
                    XmlTextWriter writer = new XmlTextWriter(sw);
                    writer.WriteProcessingInstruction(@"xml", @"version=""1.0"" encoding=""utf-8""");
                    writer.WriteStartElement("body");

                    {
                        writer.WriteStartElement("request");

                        writer.WriteElementString("referenceNO", order.Refernumb);
                        writer.WriteElementString("order_ccPayment", order.PayType);
                        writer.WriteElementString("order_packing", order.PackType);
                        writer.WriteElementString("order_pcs", order.Count.ToString());
                        writer.WriteElementString("order_custWeig", order.Weight.ToString(CultureInfo.InvariantCulture));
                        writer.WriteElementString("order_destNO", order.Country.Code);
                        writer.WriteElementString("order_destName", order.Country.NameCN);
                        writer.WriteElementString("order_hubIn", order.Channel.Code);
                        writer.WriteElementString("order_hubInName", order.Channel.Name);
                        writer.WriteElementString("order_reConsinee", order.ReName);
                        writer.WriteElementString("order_reTel", order.Rectel);
                        writer.WriteElementString("order_reAddr", order.Recaddr);
                        writer.WriteElementString("order_reState", order.ReProvince);
                        writer.WriteElementString("order_reCity", order.ReCity);
                        writer.WriteElementString("order_reZip", order.RecPost);
                        writer.WriteElementString("order_descrType", order.CargoType);
                        // With no sender, all five sender elements are left out instead of being
                        // written empty.
                        if (Sender != null) {
                            writer.WriteElementString("order_sdName", Sender.SendContact);
                            writer.WriteElementString("order_sdTel", Sender.SendTel);
                            writer.WriteElementString("order_sdCompany", Sender.SendCompany);
                            writer.WriteElementString("order_sdAddr", Sender.SendAddress);
                            writer.WriteElementString("order_sdZip", Sender.SendPostCode);
                        }
                        writer.WriteElementString("remark", order.Remark);

                        foreach (OrderProduct product in order.ContainProduct) {
                            {
                                writer.WriteStartElement("desclist");
                                writer.WriteElementString("desc_jobno", order.Billid);
                                // The invoice number is the order reference with a fixed suffix;
                                // reference R1 gives R112345.
                                writer.WriteElementString("desc_invoiceSN", order.Refernumb + "12345");
                                writer.WriteElementString("desc_descrName", product.CnName);
                                writer.WriteElementString("desc_edescrNameE", product.Name);
                                writer.WriteElementString("desc_qty", product.Count.ToString());
                                writer.WriteElementString("desc_unit", product.Unit.GetDisplayName());
                                writer.WriteElementString("desc_price", product.Amount.ToString(CultureInfo.InvariantCulture));
                                writer.WriteElementString("desc_cur", product.Currency.ToString());
                                writer.WriteElementString("desc_totalPrice", product.TotalAmount.ToString(CultureInfo.InvariantCulture));
                                writer.WriteElementString("desc_remark", product.Remark);
                                writer.WriteEndElement();
                            }
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    xml = sw.ToString();
                }
                // Returns the text from the first '<' onward, dropping anything written before it.
                return xml.Substring(xml.IndexOf('<'));
            }

            /// <summary>
            /// Replaces five specific codes with other two-letter codes and returns every other
            /// code unchanged.
            /// </summary>
            public static string GetCountryCode(Country2 country) {
                switch (country.Code) {
                    case "SRB":
                        return "RS";
                    case "MNE":
                        return "ME";
                    case "PS":
                        return "BL";
                    case "GGY":
                        return "GG";
                    case "BLM":
                        return "XY";
                    default:
                        return country.Code;
                }
            }
        }
    }
}
