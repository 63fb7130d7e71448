/*
 * Prepares a batch of logistics orders for sending to a remote delivery service, and runs that
 * sending from a WPF view. The constructor wraps each source order in an OrderInfo and builds the
 * pay-type and shipping-method tables. When the owner view raises Loaded, MappingMethods gives
 * every order a method from a per-city mapping. Only if that succeeds, GetCitysite fetches pickup
 * places on a worker thread. The callback stores them in the static Helper.PlaceDic, and
 * MappingWays, on the UI thread, gives each order its matching places and a default one. Submit
 * then PUTs each order as JSON and records the returned ids, while IsWaitting and WaitMessage
 * report progress through PropertyChanged.
 */
using JSON.LogisticsDock;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Commands;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.TELBEDEX
{
    internal class ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The view whose Loaded event starts the method mapping and place lookup. The handler is
        /// attached in the constructor and is not detached in this class.
        /// </summary>
        private LogisticsOrders _owner;
        private string _waitMessage;
        private bool _isWaitting;

        /// <summary>
        /// Items starts with one OrderInfo per element of datas, in the same order. Remove later
        /// changes Items only, so Source keeps every order passed in here.
        /// </summary>
        public ViewModel(LogisticsOrders owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this._owner = owner;
            this.ShopType = type;
            this.Source = datas;
            // Pay-type labels keyed to integer codes, exposed to binding through PayTypeDic.
            this.PayTypeDic = new Dictionary<string, int>()
            {
                { "预付", 2 },
                { "现金", 1 }
            };

            // Each Map pairs a method name with a value string. MappingMethods matches orders by
            // Name. MappingWays keeps a place when its DeliveryId, as text, is a substring of
            // Value, so a value of "14" matches DeliveryId 1, 4 and 14.
            this.MethodDic = new List<Map>()
            {
                new Map("俄罗斯邮政", "3"),
                new Map("快递", "14"),
                new Map("自提", "2"),
            };
            // Everything that needs the view, including message boxes and the worker thread, waits
            // until the owner has loaded.
            this._owner.Loaded += this._owner_Loaded;

            var items = new List<OrderInfo>();
            foreach (var data in datas)
            {
                items.Add(new OrderInfo(data));
            }
            this.Items = new ObservableCollection<OrderInfo>(items);
            // Both commands get the OrderInfo of the row they were invoked on as their parameter.
            this.Remove = new RelayCommand<OrderInfo>(this.RemoveExecuted);
            this.Reset = new RelayCommand<OrderInfo>(this.ResetExecuted);
        }

        public Dictionary<string, int> PayTypeDic { get; set; }

        public List<Map> MethodDic { get; set; }

        /// <summary>
        /// The place lookup runs only when MappingMethods returned true, so every order has a
        /// Method before GetPlaceId and MappingWays read it.
        /// </summary>
        private void _owner_Loaded(object sender, RoutedEventArgs e)
        {
            var rebool = this.MappingMethods();
            if (rebool)
            {
                this.GetCitysite();
            }
        }

        public void GetCitysite()
        {
            // If Helper.Verification returns false, nothing is started and IsWaitting stays false.
            if (Helper.Verification())
            {
                this.IsWaitting = true;
                this.WaitMessage = "正在获取城市信息……";
                // GetPlaceId runs through ThreadProxy, and its result or error goes to
                // GetPalceIdCallback, which clears IsWaitting again.
                ThreadProxy.Execute(this.GetPlaceId, this.GetPalceIdCallback);
            }
        }

        /// <summary>
        /// 映射运送方式
        /// </summary>
        public bool MappingMethods()
        {
            var helper = new LogisticsHelper();
            // The cities come from Source, which is every order passed to the constructor, even
            // ones later removed from Items. The result is indexed by city and must yield a name
            // that exists in MethodDic.
            var re = helper.Mapping(ShopType, LogisticsCompany.俄罗斯基加开普勒, Source.Select(s => s.Receiver.City).Distinct().ToArray(), MethodDic.Select(c => c.Name).ToArray(), true);
            if (re != null)
            {
                foreach (var order in Items)
                {
                    // First throws if no MethodDic entry has the mapped name. The exception leaves
                    // this method and the Loaded handler, and no place lookup follows.
                    order.Method = MethodDic.First(p => p.Name == re[order.Source.Receiver.City]);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取各城市的网点
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<Place>> GetPlaceId()
        {
            // Keys are the upper-cased State for the three cities named in the switch and the
            // upper-cased City otherwise. MappingWays builds the same keys when it reads the
            // result back.
            var pdic = new Dictionary<string, List<Place>>();
            foreach (var m in Items)
            {
                string state = string.Empty;

                switch (m.State.ToUpper())
                {
                    case "MOSCOW":
                        state = m.State.ToUpper();
                        break;
                    case "SAINT PETERSBURG":
                        state = m.State.ToUpper();
                        break;
                    case "SEVASTOPOL":
                        state = m.State.ToUpper();
                        break;
                    default:
                        state = m.City.ToUpper();
                        break;
                }
                // Each key is fetched at most once per run. Keys absent from Helper.LableRuCityDic
                // are never requested, so orders with those keys end up with no places.
                if (!pdic.ContainsKey(state) && Helper.LableRuCityDic.ContainsKey(state))
                {
                    // The credentials are read again for each new key. Only datas[0] is used, as
                    // the path segment of the request.
                    string[] datas = LogisticsClientHelper.Read(LogisticsCompany.TELBEDEX);
                    string cityRu = string.Empty;
                    if (Helper.LableRuCityDic.TryGetValue(state, out cityRu))
                    {
                        
                        // This is a blocking HTTP call on the worker thread. GetPlaceId has no
                        // catch around it, so a network or parse error ends the whole lookup
                        // without returning the places gathered so far.
                        List<Place> plist = delivery_city(cityRu, datas[0]);
                        if (plist != null && plist.Count > 0)
                        {
                            // A key is added only when the service returned at least one place. If
                            // a key is missing, MappingWays skips the orders for it, and they get
                            // no pickup point.
                            pdic.Add(state, plist);
                        }
                    }
                }
            }

            return pdic;
        }

        /// <summary>
        /// Returns null when success is false or data is missing or empty. On success it returns a
        /// list, which is empty if no entry had usable delivery types. Entries that fail to parse
        /// are dropped one by one.
        /// </summary>
        private List<Place> delivery_city(string cityRu, string accToken)
        {
            using (WebClient web = new WebClient())
            {
                List<Place> plist = new List<Place>();
                web.Headers["Content-Type"] = "application/json";
                var url = string.Format("https://api.marschroute.ru/{1}/delivery_city?name={0}", cityRu, accToken);
                var str = Encoding.UTF8.GetString(web.DownloadData(url));
                if (str != null)
                {
                    var jobj = JObject.Parse(str);
                    var bools = jobj.Value<bool>("success");
                    if (bools)
                    {
                        var arryObj = jobj.Value<JArray>("data");
                        if (arryObj == null || arryObj.Count < 1)
                            return null;
                        foreach (var item in arryObj)
                        {
                            // The kladr of each data entry becomes the CityId of every place built
                            // from that entry, and it is later sent as city_id.
                            var Kladr = item.Value<string>("kladr");
                            // If delivery_types is present but is not an object, Value<JObject>
                            // throws. The catch keeps the empty JObject, and the count check then
                            // skips the entry.
                            var query = new JObject(); try { query = item.Value<JObject>("delivery_types"); } catch (System.Exception) { }
                            if (query == null || query.Count < 1)
                                continue;
                            foreach (var child in query.Children())
                            {
                                // Parsing starts at the first "{" of the child's text, which drops
                                // anything in front of the object. If there is no "{", IndexOf
                                // gives -1, Substring throws, and the empty catch skips that
                                // child.
                                var coll = ApiHelper.ToValue(child);
                                if (!string.IsNullOrWhiteSpace(coll))
                                {
                                    try
                                    {
                                        var childjo = JObject.Parse(coll.Substring(coll.IndexOf("{")));
                                        var model = new Place();
                                        // delivery_id and place_id are read as int. A value that
                                        // can't convert throws, and the whole place is dropped by
                                        // the empty catch.
                                        model.DeliveryId = childjo.Value<int>("delivery_id");
                                        var deliveryDate = childjo.Value<string>("delivery_date");
                                        if (!string.IsNullOrWhiteSpace(deliveryDate))
                                        {
                                            // The service sends the date day-first (dd.MM.yyyy),
                                            // and this swaps it to MM.dd.yyyy. It is then parsed
                                            // month-first with the invariant culture, whatever the
                                            // current culture is. If the date is
                                            // missing or not three parts long, DeliveryDate keeps
                                            // its default.
                                            var temp = deliveryDate.Split('.');
                                            if (temp.Length == 3)
                                            {
                                                deliveryDate = string.Format("{0}.{1}.{2}", temp[1], temp[0], temp[2]);
                                                // A day of 7 and a month of 11 arrive as
                                                // "07.11.yyyy" and become "11.07.yyyy" before
                                                // parsing. Text that doesn't fit "M.d.yyyy" throws
                                                // FormatException, and that place is dropped.
                                                model.DeliveryDate = DateTime.ParseExact(deliveryDate, "M.d.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                            }
                                        }
                                        model.PlaceID = childjo.Value<int>("place_id");
                                        model.PlaceName = childjo.Value<string>("name");
                                        model.Address = childjo.Value<string>("address");
                                        model.Schedule = childjo.Value<string>("schedule");
                                        model.CityId = Kladr;
                                        plist.Add(model);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                        return plist;
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// On error, only the message is shown and Helper.PlaceDic keeps its previous value.
        /// </summary>
        private void GetPalceIdCallback(ThreadProxyCallbackResult obj)
        {
            this.IsWaitting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
            }
            else
            {
                // The cast uses as, so a result of another type stores null. MappingWays then
                // throws on ContainsKey, and its catch shows the error.
                Helper.PlaceDic = obj.Result as Dictionary<string, List<Place>>;
                MappingWays();
            }
        }
        /// <summary>
        /// 映射方式
        /// </summary>
        internal void MappingWays()
        {
            try
            {
                // MappingWays sets bound properties on Items. When it is called from another
                // thread, it re-invokes itself on the UI thread through Dispatcher.Invoke, which
                // waits for that run to finish.
                if (ApplicationExt.IsUIThread(Application.Current))
                {
                    var pdic = new Dictionary<string, List<Place>>();

                    List<string> cityRus = new List<string> { "MOSCOW", "SAINT PETERSBURG", "SEVASTOPOL" };
                    // Values keep their original casing here and are upper-cased per item below,
                    // matching the keys built in GetPlaceId.
                    var cts = Items.Select(m => cityRus.Contains(m.State.ToUpper()) ? m.State : m.City)
                        .Distinct().ToList();
                    foreach (var item in cts)
                    {
                        var str = item.ToUpper();
                        // This pass changes nothing, because pdic is never read. If the first
                        // order for any key has no Method, the whole mapping stops before any
                        // order is updated. A key missing from PlaceDic is skipped.
                        var method = Items.Where(t => t.City == item || t.State == item)?.First().Method?.Value;
                        if (method == null)
                        {
                            return;
                        }
                        if (!Helper.PlaceDic.ContainsKey(str))
                        {
                            continue;
                        }
                        var place = Helper.PlaceDic[str].Where(t => method.Contains(t.DeliveryId.ToString()));
                        if (place != null && place.Count() >= 1)
                        {
                            pdic.Add(item, place.ToList());
                        }
                    }
                    // This second pass is the one that updates orders. For the three named cities,
                    // City is overwritten with State, so City "X" under State "Moscow" becomes
                    // City "Moscow" with key "MOSCOW".
                    foreach (var order in Items)
                    {
                        var ciqatyre = string.Empty;
                        switch (order.State.ToUpper())
                        {
                            case "MOSCOW":
                                ciqatyre = order.State.ToUpper();
                                order.City = order.State;
                                break;
                            case "SAINT PETERSBURG":
                                ciqatyre = order.State.ToUpper();
                                order.City = order.State;
                                break;
                            case "SEVASTOPOL":
                                ciqatyre = order.State.ToUpper();
                                order.City = order.State;
                                break;
                            default:
                                ciqatyre = order.City.ToUpper();
                                break;
                        }
                        if (!Helper.PlaceDic.ContainsKey(ciqatyre))
                        {
                            continue;
                        }
                        // An order with a null Method throws here. The catch below then stops the
                        // remaining orders, while orders already handled keep their updates.
                        var place = Helper.PlaceDic[ciqatyre].Where(t => order.Method.Value.Contains(t.DeliveryId.ToString()));
                        if (place != null && place.Count() >= 1)
                        {
                            // The default choice is the first matching place, in the order the
                            // service returned them. Orders with no match keep their earlier
                            // OrderCitys and OrderCityClass.
                            order.OrderCitys = new List<Place>(place);
                            if (order.OrderCitys != null && order.OrderCitys.Count > 0)
                            {
                                order.OrderCityClass = order.OrderCitys[0];
                            }
                        }
                    }
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(this.MappingWays));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown in a dialog rather than rethrown, because this can run
                // inside the Dispatcher call or the worker callback.
                MessageBoxHelper.ShowDialogMessage(ex.Message, null);
            }
        }
        #region 重置

        public RelayCommand<OrderInfo> Reset { get; private set; }

        /// <summary>
        /// The order is reset only after the user confirms.
        /// </summary>
        protected void ResetExecuted(OrderInfo info)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                info.Reset();
            }
        }
        #endregion
        #region 提交
        public ObservableCollection<OrderInfo> Items { get; private set; }

        public ShopType ShopType { get; private set; }

        public ReadOnlyCollection<LogisticsOrder2> Source
        {
            get;
            private set;
        }
        /// <summary>
        /// PropertyChanged is raised only when the value actually changes; IsWaitting below follows
        /// the same rule.
        /// </summary>
        public string WaitMessage
        {
            get { return _waitMessage; }
            set
            {
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    this.OnPropertyChanged("WaitMessage");
                }
            }
        }

        public bool IsWaitting
        {
            get { return _isWaitting; }
            set
            {
                if (_isWaitting != value)
                {
                    _isWaitting = value;
                    this.OnPropertyChanged("IsWaitting");
                }
            }
        }
        /// <summary>
        /// Orders are sent one at a time, and the result is true if at least one succeeded. For
        /// three orders the message reads 1/3, 2/3 and 3/3, because mm++ yields the value before
        /// incrementing. IsWaitting is set to true here, and this method does not set it back to
        /// false.
        /// </summary>
        public bool Submit(OrderInfo[] orders)
        {
            this.IsWaitting = true;
            var rebool = false;
            var waitMessage = "正在提交订单{0}/{1}……";

            var ss = orders.Length;
            var mm = 1;
            foreach (var order in orders)
            {
                this.WaitMessage = string.Format(waitMessage,
                    mm++, ss);
                if (SubmitSingle(order))
                    rebool = true;
            }
            return rebool;
        }

        /// <summary>
        /// Returns false and leaves ErrorMessage untouched when Helper.Verification fails.
        /// Otherwise ErrorMessage is cleared first, so a retry doesn't show the previous attempt's
        /// message.
        /// </summary>
        public bool SubmitSingle(OrderInfo order)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            if (Helper.Verification())
            {
                try
                {
                    order.ErrorMessage = string.Empty;
                    //一些需要验证的内容
                    if (!string.IsNullOrWhiteSpace(order.Error))
                    {
                        order.ErrorMessage = order.Error;
                        return false;
                    }
                    // Validation checks the order first and then each invoice. The first non-empty
                    // Error becomes ErrorMessage, and nothing is sent.
                    foreach (var invoi in order.DeclareInvoices)
                    {
                        if (!string.IsNullOrWhiteSpace(invoi.Error))
                        {
                            order.ErrorMessage = invoi.Error;
                            return false;
                        }
                    }
                    string str = null;
                    string[] datas = LogisticsClientHelper.Read(LogisticsCompany.TELBEDEX);
                    using (var web = new WebClient())
                    {
                        try
                        {
                            var dstr = this.GetOrderJsonStr(order);
                            web.Headers["Content-Type"] = "application/json";
                            // The address is Helper.FourPXSeasUri formatted with the token, plus
                            // "/order", sent as a PUT with a JSON body. If building the JSON
                            // throws, for example on a null OrderCityClass, or the request fails,
                            // the message is stored, str stays null and the method returns false.
                            str = Encoding.UTF8.GetString(web.UploadData(string.Format(Helper.FourPXSeasUri, datas[0]) + "/order", "PUT", Encoding.UTF8.GetBytes(dstr)));
                        }
                        catch (Exception ex)
                        {
                            order.ErrorMessage = ex.Message;
                        }
                        if (str != null)
                        {
                            // A response that isn't JSON throws here, and the outer catch appends
                            // its message.
                            var obj = JObject.Parse(str);
                            if (obj.Value<bool>("success"))
                            {
                                var orderId = obj.Value<string>("order_id");
                                var docId = obj.Value<string>("doc_id");
                                // The declared value is the sum of unit prices, without
                                // multiplying by quantity. Lifted addition makes it null if any
                                // Price is null: 2.5 plus null gives null.
                                double? tprice = 0;
                                foreach (var ss in order.DeclareInvoices)
                                {
                                    tprice += ss.Price;
                                }
                                // The returned ids, the display text of the chosen place, the
                                // value and the weight are written back onto the source order, and
                                // IsSubmitted marks the row as done.
                                order.Source.NewLogistics = new LogisticsResult2(orderId, order.OrderCityClass.Display.ToString(), tprice, order.Weight, docId, null, null, null);
                                order.IsSubmitted = true;
                                return true;
                            }
                            var code = obj.Value<int>("code");
                            var comments = "";
                            // When the code is 106, the text of the "object" field goes in front
                            // of the comment. The combined text is then translated from Russian to
                            // Chinese into ErrorMessage.
                            if (code == 106)
                            {
                                comments += obj.Value<object>("object");
                            }
                            comments += obj.Value<string>("comment");
                            order.ErrorMessage = new TranslatorBLL()
                                .Translate(comments, Translators.TransloatorLanguages.Russian,
                                Translators.TransloatorLanguages.Chinese);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // It appends with += rather than replacing, so it joins any message already
                    // set during this call.
                    order.ErrorMessage += ex.Message;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends the waybill for an order as a PUT to "/waybill", using the same address format and
        /// token as SubmitSingle. It returns true on success. Failures follow the same code-106
        /// translation path, and exceptions replace ErrorMessage with their message.
        /// </summary>
        private bool TransferBill(OrderInfo order, string[] datas)
        {
            using (var web = new WebClient())
            {
                try
                {
                    var dstr = this.GetwaybillJsonStr(order);
                    web.Headers["Content-Type"] = "application/json";
                    var str = Encoding.UTF8.GetString(web.UploadData(string.Format(Helper.FourPXSeasUri, datas[0]) + "/waybill", "PUT", Encoding.UTF8.GetBytes(dstr)));
                    if (str != null)
                    {
                        var obj = JObject.Parse(str);
                        if (obj.Value<bool>("success"))
                        {
                            var docId = obj.Value<string>("doc_id");
                            return true;
                        }
                        var code = obj.Value<int>("code");
                        var comments = "";
                        if (code == 106)
                        {
                            comments += obj.Value<object>("object");
                        }
                        comments += obj.Value<string>("comment");
                        order.ErrorMessage = new TranslatorBLL()
                            .Translate(comments, Translators.TransloatorLanguages.Russian,
                            Translators.TransloatorLanguages.Chinese);
                        return false;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    order.ErrorMessage = ex.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// Needs at least one invoice, because the top-level comment is taken from
        /// DeclareInvoices[0]. delivery_date is the current local time.
        /// </summary>
        private string GetwaybillJsonStr(OrderInfo order)
        {
            var dyObj = new
            {
                comments = new
                {
                    comments = order.DeclareInvoices[0].Comment,
                    delivery_date = DateTime.Now.ToString("dd.MM.yyyy HH:mm"),
                },
                items = new ArrayList()
            };
            foreach (var item in order.DeclareInvoices)
            {
                // Nds is treated as a per-unit amount added to the price. With price 100, nds 20
                // and quantity 3: price_with_vat is 120, sum 300, sum_with_vat 360 and vat_sum 60.
                // The invoice Comment fills both description and barcode.
                var cc = new
                {
                    article = item.ItemId,
                    name = item.Name,
                    vat = item.Nds,
                    price = item.Price,
                    price_with_vat = item.Price + item.Nds,
                    quantity = item.Quantity,
                    vendor = "",
                    sum = item.Price * item.Quantity,
                    sum_with_vat = (item.Price + item.Nds) * item.Quantity,
                    vat_sum = item.Nds * item.Quantity,
                    description = item.Comment,
                    barcode = item.Comment,
                };
                dyObj.items.Add(cc);
            }
            return JsonConvert.SerializeObject(dyObj);
        }

        private string GetOrderJsonStr(OrderInfo order)
        {
            // Exactly three space-separated words become last, first and middle name, so "A B C"
            // gives lastname A, firstname B and middlename C. Any other count puts the whole
            // FullName into all three fields.
            var sname = order.FullName.Split(new char[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);
            var lastName = string.Empty;
            var firstName = string.Empty;
            var middleName = string.Empty;
            if (sname.Length == 3)
            {
                lastName = sname[0];
                firstName = sname[1];
                middleName = sname[2];
            }
            else
            {
                middleName = firstName = lastName = order.FullName;
            }
            // delivery_date, city_id and place_id come from the selected place, so an order
            // without an OrderCityClass throws a NullReferenceException. The receiver's commentary
            // repeats the order number.
            var dyObj = new
            {
                order = new
                {
                    sidmark = order.OrderNo,
                    service = 1,
                    pay = order.Pay,
                    delivery_date = order.OrderCityClass.DeliveryDate.ToString("dd.MM.yyyy"),
                    payer = 0,
                    weight = order.Weight,
                    city_id = order.OrderCityClass.CityId,
                    place_id = order.OrderCityClass.PlaceID,
                    delivery = "",
                    todoor = "",
                    indexx = order.PostalCode,
                    street = order.Street,
                    house = order.Building1,
                },
                receiver = new
                {
                    commentary = order.OrderNo,
                    lastname = lastName,
                    firstname = firstName,
                    middlename = middleName,
                    phone = order.Phone,
                    mobile = order.Mobile,
                    email = order.Email,
                    org = order.Company,
                },
                items = new ArrayList()
            };
            foreach (var item in order.DeclareInvoices)
            {
                // The invoice Comment is sent as vendor, and barcode is always empty.
                var cc = new
                {
                    item_id = item.ItemId,
                    name = item.Name,
                    nds = item.Nds,
                    price = item.Price,
                    vendor = item.Comment,
                    barcode = "",
                    amount = item.Quantity,
                    
                };
                dyObj.items.Add(cc);
            }
            return JsonConvert.SerializeObject(dyObj);
        }


        /// <summary>
        /// Builds the same order and items as GetOrderJsonStr. The differences are that the
        /// receiver's sidmark is the current shop's id, and a sys block is added.
        /// </summary>
        private string GetOrderJsonStrTELBEDEX(OrderInfo order)
        {
            var sname = order.FullName.Split(new char[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);
            var lastName = string.Empty;
            var firstName = string.Empty;
            var middleName = string.Empty;
            if (sname.Length == 3)
            {
                lastName = sname[0];
                firstName = sname[1];
                middleName = sname[2];
            }
            else
            {
                middleName = firstName = lastName = order.FullName;
            }
            // The timestamp is taken once, so the crypto field is the MD5 of exactly the timestamp
            // sent alongside it.
            var datetime = DateTime.Now.ToString("yyyyMMddHHmmss");
            var dyObj = new
            {
                order = new
                {
                    sidmark = order.OrderNo,
                    service = 1,
                    pay = order.Pay,
                    delivery_date = order.OrderCityClass.DeliveryDate.ToString("dd.MM.yyyy"),
                    payer = 0,
                    weight = order.Weight,
                    city_id = order.OrderCityClass.CityId,
                    place_id = order.OrderCityClass.PlaceID,
                    delivery = "",
                    todoor = "",
                    indexx = order.PostalCode,
                    street = order.Street,
                    house = order.Building1,
                },
                receiver = new
                {
                    sidmark = JSON.GTA.AppContext.CurrentShop.ShopId,
                    lastname = lastName,
                    firstname = firstName,
                    middlename = middleName,
                    phone = order.Phone,
                    mobile = order.Mobile,
                    email = order.Email,
                    org = order.Company,
                },
                items = new ArrayList(),
                sys = new
                {
                    crypto = GetMd5(datetime),
                    code = "001001",
                    session = "ck1",
                    timestamp = datetime,
                    format = "QUSE"
                }
            };
            foreach (var item in order.DeclareInvoices)
            {
                var cc = new
                {
                    item_id = item.ItemId,
                    name = item.Name,
                    nds = item.Nds,
                    price = item.Price,
                    vendor = item.Comment,
                    barcode = "",
                    amount = item.Quantity,

                };
                dyObj.items.Add(cc);
            }
            return JsonConvert.SerializeObject(dyObj);
        }

        /// <summary>
        /// Returns the MD5 digest of source as an uppercase hexadecimal string, computed by the
        /// FormsAuthentication helper.
        /// </summary>
        private string GetMd5(string source)
        {
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(source, "md5");
        }
        #endregion

        #region 移除
        public RelayCommand<OrderInfo> Remove { get; private set; }

        /// <summary>
        /// Removal needs confirmation. It removes the row from Items only, so Source still contains
        /// the order.
        /// </summary>
        protected void RemoveExecuted(OrderInfo info)
        {
            if (MessageBoxHelper.Confirm("确定移除该包裹"))
            {
                this.Items.Remove(info);
            }
        }
        #endregion
        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
