/*
 * Lets the user turn marketplace orders into 139 Express waybills. The constructor starts
 * LoadDatas, which downloads the accepted destination countries and, for each one, its shipment
 * types. It then keeps only the orders bound for those countries. DefulatCallback receives that
 * result, fills Orders and calls MappingWays, which opens the Mapping dialog and copies the chosen
 * shipment type onto each order. Submit checks an order for errors, builds a CreateWaybill JSON
 * body from the order and the sender Address, and POSTs it to Helper.Uri; on success it stores the
 * returned express code on the source order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics.Express139.Views;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.Express139
{
	public class ViewModels : INotifyPropertyChanged
	{
		[NonSerialized]
		private PropertyChangedEventHandler _propertyChanged;

		private bool _isWaiting;

		private string _waitMessage;

		private readonly CreateOrder _createOrder;

		private readonly ReadOnlyCollection<LogisticsOrder2> _source;

		private readonly ShopType _shopType;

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

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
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

        /// <summary>
        /// The constructor returns before loading ends, so Orders stays null until DefulatCallback
        /// runs with a result that is not empty.
        /// </summary>
        public ViewModels(CreateOrder createOrder, ReadOnlyCollection<LogisticsOrder2> datas,ShopType type)
        {
            _createOrder = createOrder;
            _source = datas;
			_shopType = type;
            // LoadDatas is the work and DefulatCallback receives its result or its error.
            ThreadProxy.Execute<Express139Order[]>(LoadDatas, DefulatCallback, null);
        }

        /// <summary>
        /// The waiting flags bracket only the downloads; the filter on the return line runs after
        /// IsWaiting is already false.
        /// </summary>
        public Express139Order[] LoadDatas()
        {
            IsWaiting = true;
            WaitMessage = "正在获取物流方式...";
            //获取所有发往国家及物流方式
            GetAcceptCountrysShipType();

            IsWaiting = false;
            // Keeps an order when some accepted country's RUtitile equals the receiver's country
            // code; e.g. a receiver code "RU" is kept only if some country from GetAcceptCountrys
            // has RUtitile "RU". Each kept order is wrapped in a new Express139Order.
            return _source.Where(m => AcceptCountrys.Contains(s => s.RUtitile == m.Receiver.Country.Code)).Select(o => new Express139Order(o)).ToArray();
        }

        /// <summary>
        /// On an error, or when no order matched a supported country, the message is shown and the
        /// owning CreateOrder window is closed; otherwise the orders go on to the mapping dialog.
        /// </summary>
        private void DefulatCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                _createOrder.Close();
                return;
            }

            Express139Order[] source = obj.Result as Express139Order[];
            if (source == null || source.Length == 0)
            {
                MessageBoxHelper.ShowDialogMessage("不支持发运国家！", null);
                _createOrder.Close();
            }
            else
            {
                Orders = new ObservableCollection<Express139Order>(source);
                //货代映射关系
                MappingWays();
            }
        }
        /// <summary>
        /// 发货国家-可发送类型
        /// </summary>
        public static Dictionary<AcceptCountry,List<string>> AcceptCountrysList { get; set; }
       
        /// <summary>
        /// Sends one request for the country list and then one request per country, one after
        /// another. The static AcceptCountrysList is replaced as a whole, so every instance sees
        /// the latest download.
        /// </summary>
        public void GetAcceptCountrysShipType()
        {
            AcceptCountrys = GetAcceptCountrys();
            Dictionary<AcceptCountry, List<string>> countryList = new Dictionary<AcceptCountry, List<string>>();
            foreach (AcceptCountry country in AcceptCountrys)
            {
                countryList.Add(country, GetShipmentTypes(country));
            }
            AcceptCountrysList = countryList;
        }
		private ObservableCollection<Express139Order> _orders;
        public ObservableCollection<Express139Order> Orders
        {
            get
            {
                return _orders;
            }
            private set
            {
                if (this._orders != value)
                {
                    this._orders = value;
                    this.OnPropertyChanged("Orders");
                }
            }
        }

        public List<AcceptCountry> AcceptCountrys { get; set; }

        public List<AcceptCountry> ShipmentTypes { get; set; }

        /// <summary>
        /// Needs Orders and AcceptCountrysList to be filled first; DefulatCallback calls it only
        /// after both are set.
        /// </summary>
        public void MappingWays()
        {
            if (Application.Current.IsUIThread())
            {
                var maps = new Dictionary<AcceptCountry,List<string>>();
                var coumtry = Orders.Select(m => m.CountryIso).Distinct().ToList();
                // Limits the dialog to countries that actually appear among the loaded orders,
                // matched by RUtitile.
                var ss = AcceptCountrysList.Where(m => coumtry.Contains(p => p.RUtitile == m.Key.RUtitile));
                var dic = ss as KeyValuePair<AcceptCountry,List<string>>[] ?? ss.ToArray();
                if (dic.Any())
                {
                    foreach (var key in dic)
                    {
                        maps.Add(key.Key, key.Value);
                    }
                }
                var window = new Mapping(maps,_shopType) { Title="速卖通对应139快递物流" };
                List<Mapping.ShipMaps> shipMaps = null;
                // ShowDialog returns true only when the dialog's OK path set DialogResult; if the
                // dialog is cancelled, orders keep their current ShipmentType.
                if (window.ShowDialog()==true)
                {
                    shipMaps = window._viewModels.Maps;
                }
                if (shipMaps != null)
                    foreach (var order in Orders)
                    {
                        // First throws InvalidOperationException when the dialog holds no map row
                        // for the order's country code; each country in Orders got a row above, so
                        // a match is expected.
                        order.ShipmentType =
                            shipMaps.Where(m => m.Country.RUtitile == order.Source.Receiver.Country.Code)
                                    .Select(s => s.Shipping)
                                    .First();
                    }
            }
            else
            {
                // Runs itself again on the dispatcher thread, because the dialog and the bound
                // collection must be handled on the UI thread.
                Application.Current.Dispatcher.Invoke(new Action(MappingWays));
            }
        }
        public List<MyType> Insurances
        {
            get { return Express139Order.Insurances; }
        }

        public List<MyType> Deliverytypes
        {
            get { return Express139Order.Deliverytypes; }
        }

        /// <summary>
        /// Wraps the single-order submit with the waiting indicator, so the view can show
        /// Lang.SubmittingOrder while the request is in progress.
        /// </summary>
        public bool Submit(Express139Order order)
        {
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            bool success=submit(order);
            IsWaiting = false;
            return success;
        }

        /// <summary>
        /// Checks run in this order: login, then order-level errors, then product-level errors.
        /// Only when all pass is the network request sent, so a failed check never creates a
        /// waybill.
        /// </summary>
        private bool submit(Express139Order order)
        {
            if (!Helper.ValidationLogin())
                return false;

            if(!string.IsNullOrWhiteSpace(order.Error))
            {
                order.ErrorMessage = "有必填字段未填，请重新输入！";
                MessageBoxHelper.ShowMessage(order.Error);
                return false;
            }

            if (order.ContainProduct.Any(p => !string.IsNullOrWhiteSpace(p.Error)))
            {
                foreach (var product in order.ContainProduct.Where(p=>!string.IsNullOrWhiteSpace(p.Error)))
                {
                    MessageBoxHelper.ShowMessage(product.Error);
                }
               
                MessageBoxHelper.ShowMessage("有必填字段未填，请重新输入！");
                order.ErrorMessage = "有必填字段未填，请重新输入！";
                return false;
            }
            // Only the first element, datas[0], is used, as the username in GetJsonStr.
            var datas = Helper.GetAccountPwd();

            string json = GetJsonStr(order,datas);

            using (WebClient wc = new WebClient())
            {
                JObject jo;
                // Blocks until the server replies. A network failure throws out of submit, and the
                // waiting flag is left set.
                string result = Encoding.UTF8.GetString(wc.UploadData(Helper.Uri, "POST", Encoding.UTF8.GetBytes(json)));   
                jo = JObject.Parse(result);
                // A Code of "0" marks success, and Data then carries the new express number; any
                // other code means Data carries the error text shown to the user.
                if (string.CompareOrdinal(jo["Code"].Value<string>(), "0") == 0)
                {
                    string expressCode = jo.Value<string>("Data");
                    double oldValue = 0.0;
                    double oldWeight = 0.0;
                    foreach (var product in order.ContainProduct)
                    {
                        // Declared value is price times count, but weight is summed once per
                        // product line, not times count; e.g. a product at 2.5 with Count 4 and
                        // weight 0.3, plus a product at 1 with Count 1 and weight 0.2, give value
                        // 11 and weight 0.5.
                        oldValue += product.DelcareValue  * product.Count;
                        oldWeight += product.Weigth;
                    }
                    // Marking IsSubmitted and attaching NewLogistics to the source order is the
                    // only lasting effect of a successful call.
                    order.Source.NewLogistics = new LogisticsResult2(expressCode,order.ShipmentType, oldValue, oldWeight);
                    order.IsSubmitted = true;
                    return true;
                }
                order.ErrorMessage = jo["Data"].Value<string>();
                MessageBoxHelper.ShowMessage( order.ErrorMessage );
            }
            return false;
        }

        /// <summary>
        /// 拼接JSon字符串
        /// </summary>
        /// <param name="order"></param>
        /// <param name="datas"></param>
        /// <returns></returns>
        private string GetJsonStr(Express139Order order, string[] datas)
        { 
            // The body is built by hand: string values go through JsonString, while numeric fields
            // are appended with their default string formatting.
            StringBuilder json = new StringBuilder();
            //申报价值
            double oldValue = 0.0;
            //重量
            double oldWeight = 0.0;

            json.Append("{");
             json.Append("\"accessTokenKey\":\"YOUR_ACCESS_TOKEN_KEY\",");
            json.Append("\"calledMethod\":\"CreateWaybill\",");
            // The username comes from the account data that Helper.GetAccountPwd returned.
            json.Append("\"username\":" + JsonString(datas[0]) + ",");
               json.Append("\"format\":\"json\",");
            json.Append("\"Data\":[{");
            json.Append("\"order_name\":" + JsonString(order.Source.Number) + ",");
            json.Append("\"order_C_ExpressNo\":\"\",");
            json.Append("\"Insurance\": " + order.Insurance.Value + ",");
            json.Append("\"Passport\":" + JsonString(order.Passport) + ",");
            json.Append("\"Deliverytype\":" + order.Deliverytype.Value + ",");
            json.Append("\"Sendtype\":" + JsonString(order.ShipmentType) + ",");
            json.Append("\"sender_name\":" + JsonString(Address.SendContact) + ",");
            json.Append("\"sender_email\":" + JsonString(Address.SendEmail) + ",");
            // The mobile number is preferred; the landline is used only when the mobile is null or
            // whitespace.
            json.Append("\"sender_tel\":" + JsonString(!string.IsNullOrWhiteSpace(Address.SendMobile)?Address.SendMobile:Address.SendTel) + ",");
            json.Append("\"sender_Country\":" + JsonString(Address.SendCountry) + ",");
            json.Append("\"sender_Province\":" + JsonString(Address.SendProvince) + ", ");
            json.Append("\"sender_City\":" + JsonString(Address.SendCity) + ",");
            json.Append("\"sender_addressother\":" + JsonString(Address.SendAddress) + ",");
            json.Append("\"sender_zip\":" + JsonString(Address.SendPostCode) + ",");
            json.Append("\"accept_name\":" + JsonString(order.Recipients) + ",");
            json.Append("\"accept_email\":" + JsonString(order.Email) + ",");
            json.Append("\"accept_tel\":" + JsonString(order.Phone) + ",");
            json.Append("\"otherphone\":" + JsonString(order.Tel) + ",");
            // Uses the country Title here, while the orders were matched by RUtitile.
            json.Append("\"accept_Country\":" + JsonString(order.CountryIso.Title) + ",");
            json.Append("\"accept_province\":" + JsonString(order.State) + ",");
            json.Append("\"accept_city\":" + JsonString(order.City) + ",");
            json.Append("\"accept_addressother\":" + JsonString(order.Addr1) + ",");
            json.Append("\"accept_zip\":" + JsonString(order.Zip) + ",");
            json.Append("\"orderids139\":\"\",");

            foreach (OrderProduct product in order.ContainProduct)
            {
                oldValue += product.DelcareValue * product.Count;
                oldWeight += product.Weigth;
            }
            // These totals use the same rule as in submit, so the value sent matches the value
            // recorded in LogisticsResult2.
            json.Append("\"order_prosum\":" + oldValue + ",");
            json.Append("\"order_c\":0,");
            json.Append("\"order_k\":0,");
            json.Append("\"order_g\":0,");
			//计算总重量
            json.Append("\"order_weight\":" + oldWeight + ",");

            json.Append("\"lc_PList\":[");
            foreach (OrderProduct product in order.ContainProduct)
            {
                json.Append("{");
                    json.Append("\"pro_number\":" + product.Count + ",");
                    json.Append("\"pro_price\":" + product.DelcareValue + ",");
                    json.Append("\"pro_name\":" + JsonString(product.CnName) + ",");
                    // Both the RU and EN name fields carry EnName.
                    json.Append("\"pro_nameRU\":" + JsonString(product.EnName) + ",");
                    json.Append("\"pro_nameEN\":" + JsonString(product.EnName) + ",");
                    json.Append("\"pro_img_src\":" + JsonString(product.ImagUrl) + ",");
                    json.Append("\"pro_coment\":" + JsonString(product.SkuProperty) + ",");
                    json.Append("\"pro_Brand\":null");
                json.Append("},");
            }
            // Each product object ends with "},", so this drops the comma after the last one
            // before the array and the outer objects are closed.
            json.Remove(json.Length - 1, 1);
            json.Append("]}]}");
            return json.ToString();
        }
        /// <summary>
        /// Convert.ToString turns null into an empty string, so a null field is written as "" and
        /// never as JSON null; JsonConvert.ToString adds the quotes and escaping.
        /// </summary>
        private static string JsonString(object value)
        {
            return JsonConvert.ToString(Convert.ToString(value));
        }
        private string GetStringB(string method, string content)
        {
            return string.Format("\"{0}\":\"{1}\"", method, content);
        }
        /// <summary>
        /// 发货地址
        /// </summary>
        public SendAddressInfo Address { get; private set; }

        /// <summary>
        /// Must run before any Submit, because GetJsonStr reads Address. When the shop has no
        /// default address, Address stays a new SendAddressInfo whose fields are not filled, and
        /// the sender fields are then sent as empty strings.
        /// </summary>
        public void GetAddress()
        {
            Addresser selected = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
            Address = new SendAddressInfo();
            if (selected == null)
            {
                return;
            }
            Address.SendCity= selected.City;
            Address.SendAddress = selected.Address;
            Address.SendContact = selected.Name;
            Address.SendCountry= selected.Country;
            Address.SendPostCode = selected.Zip;
            Address.SendProvince = selected.Province;
            Address.SendTel = selected.Tel;
            Address.SendMobile = selected.Mobile;
            Address.SendEmail = selected.Email;
        }

        public static List<AcceptCountry> GetAcceptCountrys()
        {
            using (WebClient wc = new WebClient())
            {
                // Data is expected to be an array of objects that each have Title and RUtitle
                // properties.
                string json = Encoding.UTF8.GetString(wc.DownloadData(Helper.CountryUri));
                var countrys = new List<AcceptCountry>();
                JArray ja = JObject.Parse(json).Value<JArray>("Data");
                if (ja.Count>0)
                {
                    for (int i = 0; i < ja.Count; i++)
                    {
                        AcceptCountry country = new AcceptCountry(ja[i].Value<string>("Title"),ja[i].Value<string>("RUtitle"));
                        countrys.Add(country);
                    }
                    return countrys;
                }
            }
            // Returns null, not an empty list, when the Data array is empty.
            return null;
        }

        /// <summary>
        /// 获取可配送类型
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public static List<string> GetShipmentTypes(AcceptCountry country)
        {
            using (WebClient wc = new WebClient())
            {
                
                // Helper.Sendtype is a format string; the country Title fills its first
                // placeholder.
                string json = Encoding.UTF8.GetString(wc.DownloadData(string.Format(Helper.Sendtype,country.Title)));
                var sendtypes = new List<string>();
                JArray ja = JObject.Parse(json).Value<JArray>("Data");
                if (ja.Count > 0)
                {
                    for (int i = 0; i < ja.Count; i++)
                    {
                        // Only ksendtypename is kept for each entry; an empty Data array yields
                        // null instead of an empty list.
                        sendtypes.Add(ja[i].Value<string>("ksendtypename"));
                    }
                    return sendtypes;
                }
                return null;
            }
        }

        /// <summary>
        /// 上传所选的速卖通订单
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        public bool Submit(Express139Order[] orders)
        {
            // Every order is attempted; success ends up holding the result of the last order only,
            // and it stays false when the array is empty.
            bool success=false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (var order in orders)
            {
                success=submit(order);
            }
            IsWaiting = false;
            return success;
        }
    }
}
