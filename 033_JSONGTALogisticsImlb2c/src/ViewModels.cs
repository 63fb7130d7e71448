/*
 * Backs the submit window. The constructor wraps each incoming order in an Imlb2cOrder. Once the
 * owner window has loaded, GetChannels runs through ThreadProxy to fetch the shipping methods, and
 * GetChannelsCallback then stores them and calls MappingWays to give each order a method. Submit
 * posts orders one at a time to createOrder, building the request in GetParams from the chosen
 * method's Code and Warehouse_code. A successful post writes the tracking number and order code
 * into the source order's NewLogistics and marks the order submitted, so later calls skip it.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace JSON.GTA.Logistics.Imlb2c
{
    /// <summary>
    /// 提交窗口的数据：订单、渠道（getShippingMethod）、渠道映射和下单（createOrder）。
    /// </summary>
    class ViewModels : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged so bindings refresh, and does nothing when no one has subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The dialog this model serves: it parents the error message box and is closed by setting
        /// its DialogResult.
        /// </summary>
        private readonly CreateOrder _owner;

        public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            _owner = owner;
            Source = datas;
            ShopType = type;
            // Each source order is wrapped exactly once, so Orders matches Source in count and
            // order, and MappingWays reaches back to the source row through order.Source.
            Orders = new ObservableCollection<Imlb2cOrder>(datas.Select(d => new Imlb2cOrder(d)).ToArray());
            // 渠道在窗口显示后加载，加载失败时回调可以关闭对话框。
            owner.Loaded += owner_Loaded;
        }

        public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

        public ShopType ShopType { get; private set; }

        public ObservableCollection<Imlb2cOrder> Orders { get; private set; }

        /// <summary>
        /// 订单生成方式
        /// </summary>
        public Dictionary<int, string> Verifys
        {
            // Returns the static table shared by all orders, so the window can bind its choices
            // without holding an order.
            get { return Imlb2cOrder.Verifys; }
        }

        /// <summary>
        /// 强制生成
        /// </summary>
        public Dictionary<int, string> ForceVerifys
        {
            get { return Imlb2cOrder.ForceVerifys; }
        }

        private ReadOnlyCollection<Imlb2cChannel> _channels;
        public ReadOnlyCollection<Imlb2cChannel> Channels
        {
            get { return _channels; }
            set
            {
                if (_channels != value)
                {
                    _channels = value;
                    // Notifies only when a different collection instance is assigned; the load
                    // callback assigns one per successful load.
                    OnPropertyChanged("Channels");
                }
            }
        }

        private void owner_Loaded(object sender, RoutedEventArgs e)
        {
            // GetChannels runs through ThreadProxy, and its result or exception arrives in
            // GetChannelsCallback, which then reads or closes the owner window.
            ThreadProxy.Execute(GetChannels, GetChannelsCallback, null);
        }

        private Imlb2cChannel[] GetChannels()
        {
            // When login validation fails, null is returned and the callback closes the dialog; a
            // reply that is not a success becomes an exception whose message the callback shows.
            if (Helper.ValidationLogin())
            {
                JObject jo = JObject.Parse(Helper.GetPostData("getShippingMethod"));
                if (Helper.IsAskSuccess(jo))
                {
                    // Each element of the data array becomes one channel built from its code,
                    // cn_name, en_name and warehouse_code fields.
                    return jo.Value<JArray>("data").Select(c => new Imlb2cChannel(c.Value<string>("code"), c.Value<string>("cn_name"), c.Value<string>("en_name"), c.Value<string>("warehouse_code"))).ToArray();
                }
                throw new Exception(Helper.GetErrorMessage(jo));
            }
            return null;
        }

        private void GetChannelsCallback(ThreadProxyCallbackResult obj)
        {
            // On a request error only the message is shown, and the dialog stays open with
            // Channels still null.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, _owner);
                return;
            }
            var channels = (Imlb2cChannel[])obj.Result;
            // Null (login failed) and an empty list both close the dialog, since no order could be
            // given a shipping method.
            if (channels == null || channels.Length == 0)
            {
                _owner.DialogResult = false;
                return;
            }
            Channels = new ReadOnlyCollection<Imlb2cChannel>(channels);
            // Mapping must wait until Channels is set, because it reads the channel names and
            // looks channels up by name.
            MappingWays();
        }

        public void MappingWays()
        {
            // Sends each distinct old shipping way and every channel name, so three orders on two
            // ways send two names. The result is read as a lookup from old way to channel name,
            // and a null result leaves every order's method unchanged.
            var result = new LogisticsHelper().Mapping(ShopType, Helper.Company, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.Name).ToArray(), true);
            if (result != null)
            {
                foreach (Imlb2cOrder order in Orders)
                {
                    // Relies on Mapping returning, for every way it was given, a name present in
                    // Channels; the indexer and First both throw otherwise.
                    order.Shipping_method = Channels.First(c => c.Name == result[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        public bool Submit(Imlb2cOrder order)
        {
            return submit(order);
        }

        /// <summary>
        /// 逐个提交，返回最后一个订单的结果，失败原因记在各自的 ErrorMessage。
        /// </summary>
        public bool Submit(Imlb2cOrder[] orders)
        {
            bool result = false;
            foreach (Imlb2cOrder order in orders)
            {
                // There is no early exit: with [A fails, B succeeds], both are posted and true is
                // returned, so callers must read each order's ErrorMessage.
                result = submit(order);
            }
            return result;
        }

        private bool submit(Imlb2cOrder order)
        {
            // An already-submitted order counts as success and is not posted again, so the whole
            // list can be resubmitted after failed orders are corrected.
            if (order.IsSubmitted)
            {
                return true;
            }
            string error = order.Error;
            // Product errors are consulted only when the order's own validation is blank, and only
            // the first non-blank one is kept.
            if (string.IsNullOrWhiteSpace(error))
            {
                error = order.ContainProduct.Select(p => p.Error).FirstOrDefault(e => !string.IsNullOrWhiteSpace(e));
            }
            if (!string.IsNullOrWhiteSpace(error))
            {
                order.ErrorMessage = error;
                return false;
            }
            try
            {
                // Clears the previous failure before posting, so a retry that succeeds leaves no
                // stale message behind.
                order.ErrorMessage = string.Empty;
                JObject jo = JObject.Parse(Helper.GetPostData("createOrder", GetParams(order)));
                if (Helper.IsAskSuccess(jo))
                {
                    // 物流商单号（order_code）记为 PostAccountId，查询时按它取跟踪号。
                    order.Source.NewLogistics = new LogisticsResult2(jo.Value<string>("tracking_no"), order.Shipping_method.Name, null, null, jo.Value<string>("order_code"));
                    order.IsSubmitted = true;
                    return true;
                }
                order.ErrorMessage = Helper.GetErrorMessage(jo);
            }
            catch (Exception ex)
            {
                // Network and parse failures are stored on the order instead of being thrown,
                // which lets the batch loop go on to the next order.
                order.ErrorMessage = ex.Message;
            }
            return false;
        }

        private static string GetParams(Imlb2cOrder order)
        {
            // The anonymous object's member names become the JSON keys sent with createOrder.
            // verify and forceVerify carry the selected dictionary keys, and items lists each
            // product's SKU and quantity.
            var data = new
            {
                reference_no = order.Reference_no,
                shipping_method = order.Shipping_method.Code,
                warehouse_code = order.Shipping_method.Warehouse_code,
                country_code = order.Consignee_countrycode,
                province = order.Consignee_province,
                city = order.Consignee_city,
                company = order.Consignee_company,
                address1 = order.Consignee_street1,
                address2 = order.Consignee_street2,
                doorplate = order.DoorNo,
                zipcode = order.Consignee_postcode,
                name = order.Consignee_name,
                phone = order.Consignee_telephone,
                cell_phone = order.Consignee_mobile,
                email = order.Consignee_email,
                order_desc = order.Remark,
                verify = order.Verify.Key,
                forceVerify = order.ForceVerify.Key,
                items = order.ContainProduct.Select(p => new { product_sku = p.Sku, quantity = p.Quantity }).ToArray()
            };
            return JsonConvert.SerializeObject(data);
        }
    }
}
