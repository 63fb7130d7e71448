/*
 * Backs the HHExpNew order dialog. The constructor wraps each LogisticsOrder2 in an HHExpNewOrder
 * and waits for the owner's Loaded event, which hands GetChannels and GetChannelsCallback to
 * ThreadProxy; the callback publishes Channels and runs MappingWays to preselect channels.
 * GetAddress must run before any Submit, because GetParams reads Address for the shipper block.
 * Submit posts each order as createOrder and, on success, writes a LogisticsResult2 back onto the
 * source order and marks the wrapper submitted.
 */
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// 提交窗口的数据：订单、华翰渠道（getShippingMethod）、渠道映射和下单（createOrder）。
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
        /// Source is kept alongside Orders because MappingWays reads the old shipping ways from it;
        /// Orders holds one wrapper per source item, in the same order.
        /// </summary>
        public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            _owner = owner;
            Source = datas;
            ShopType = type;
            Orders = new ObservableCollection<HHExpNewOrder>(datas.Select(d => new HHExpNewOrder(d)).ToArray());
            // 渠道在窗口显示后加载，加载失败时回调可以关闭对话框。
            owner.Loaded += owner_Loaded;
        }

        public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

        public API.Contract.ShopType ShopType { get; private set; }

        public ObservableCollection<HHExpNewOrder> Orders { get; private set; }

        /// <summary>
        /// 运单类型
        /// </summary>
        public Dictionary<int, string> Mail_cargo_types
        {
            // Exposes HHExpNewOrder's dictionary for binding; its int keys are what GetParams
            // sends as mail_cargo_type.
            get { return HHExpNewOrder.Mail_cargo_types; }
        }

        private ReadOnlyCollection<HHNewChannel> _channels;
        public ReadOnlyCollection<HHNewChannel> Channels
        {
            get { return _channels; }
            set
            {
                // Compares by reference, so assigning a new ReadOnlyCollection raises the
                // notification even when it holds the same channels.
                if (_channels != value)
                {
                    _channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }

        /// <summary>
        /// 发件人（店铺默认发货地址）
        /// </summary>
        public SendAddressInfo Address { get; private set; }

        /// <summary>
        /// Always replaces Address with a new SendAddressInfo, so Address is non-null afterwards;
        /// without a shop default address every field keeps its default. The country is fixed to CN
        /// rather than read from the stored address, and SendCompany is never assigned here.
        /// </summary>
        public void GetAddress()
        {
            Addresser addresser = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
            Address = new SendAddressInfo();
            if (addresser != null)
            {
                Address.SendContact = addresser.Name;
                Address.SendCountry = "CN";
                Address.SendProvince = addresser.Province;
                Address.SendCity = addresser.City;
                Address.SendAddress = addresser.Address;
                Address.SendPostCode = addresser.Zip;
                Address.SendTel = addresser.Tel;
                Address.SendMobile = addresser.Mobile;
            }
        }

        private void owner_Loaded(object sender, RoutedEventArgs e)
        {
            ThreadProxy.Execute(GetChannels, GetChannelsCallback, null);
        }

        /// <summary>
        /// Returns null when login validation fails, throws with the server's error text when the
        /// reply is not successful, and otherwise turns each element of data into an HHNewChannel
        /// from its code, cn_name, en_name, group_code and track_status fields.
        /// </summary>
        private HHNewChannel[] GetChannels()
        {
            if (Helper.ValidationLogin())
            {
                JObject jo = JObject.Parse(Helper.GetPostData("getShippingMethod"));
                if (Helper.IsAskSuccess(jo))
                {
                    return jo.Value<JArray>("data").Select(c => new HHNewChannel(c.Value<string>("code"), c.Value<string>("cn_name"), c.Value<string>("en_name"), c.Value<string>("group_code"), c.Value<string>("track_status"))).ToArray();
                }
                throw new Exception(Helper.GetErrorMessage(jo));
            }
            return null;
        }

        private void GetChannelsCallback(ThreadProxyCallbackResult obj)
        {
            // On an error the message is shown with the dialog as owner, but the dialog stays open
            // with Channels unset and no mapping done.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, _owner);
                return;
            }
            var channels = (HHNewChannel[])obj.Result;
            // A null result (login not validated) and an empty channel list both close the dialog.
            if (channels == null || channels.Length == 0)
            {
                _owner.DialogResult = false;
                return;
            }
            Channels = new ReadOnlyCollection<HHNewChannel>(channels);
            MappingWays();
        }

        /// <summary>
        /// Sends the distinct old shipping ways and the channel Cn_names to
        /// LogisticsHelper.Mapping, then looks up each order's old way in the result and takes the
        /// first channel with that Cn_name. For example, three orders on ways A, A and B send [A,
        /// B]; if A maps to channel X, both A orders get X. First throws when no channel carries
        /// the mapped name.
        /// </summary>
        public void MappingWays()
        {
            var result = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.HHExpNew, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.Cn_name).ToArray(), true);
            if (result != null)
            {
                foreach (HHExpNewOrder order in Orders)
                {
                    order.Shipping_method = Channels.First(c => c.Cn_name == result[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }

        public bool Submit(HHExpNewOrder order)
        {
            return submit(order);
        }

        /// <summary>
        /// 逐个提交，返回最后一个订单的结果，失败原因记在各自的 ErrorMessage。
        /// </summary>
        public bool Submit(HHExpNewOrder[] orders)
        {
            // An empty array returns false.
            bool result = false;
            foreach (HHExpNewOrder order in orders)
            {
                result = submit(order);
            }
            return result;
        }

        /// <summary>
        /// An order already submitted returns true without a second request. Otherwise the order's
        /// own Error is checked first, then the first non-blank product Error, and that text
        /// becomes ErrorMessage. Exceptions from building, sending or parsing the request are
        /// caught and stored as ErrorMessage, and the method returns false.
        /// </summary>
        private bool submit(HHExpNewOrder order)
        {
            if (order.IsSubmitted)
            {
                return true;
            }
            string error = order.Error;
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
                order.ErrorMessage = string.Empty;
                JObject jo = JObject.Parse(Helper.GetPostData("createOrder", GetParams(order, Address)));
                if (Helper.IsAskSuccess(jo))
                {
                    // shipping_method_no and reference_no are read from the top level of the
                    // reply; the order weight is passed through unchanged.
                    order.Source.NewLogistics = new LogisticsResult2(jo.Value<string>("shipping_method_no"), order.Shipping_method.Cn_name, null, order.Order_weight, jo.Value<string>("reference_no"));
                    order.IsSubmitted = true;
                    return true;
                }
                order.ErrorMessage = Helper.GetErrorMessage(jo);
            }
            catch (Exception ex)
            {
                order.ErrorMessage = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Builds an anonymous object whose property names become the JSON keys verbatim, including
        /// the capitalised Consignee, Shipper and ItemArr blocks. mail_cargo_type is the dictionary
        /// key, and ItemArr has one entry per product in ContainProduct order. A null
        /// Shipping_method or sender throws NullReferenceException, which submit records as the
        /// order's ErrorMessage.
        /// </summary>
        private static string GetParams(HHExpNewOrder order, SendAddressInfo sender)
        {
            var data = new
            {
                reference_no = order.Reference_no,
                shipping_method = order.Shipping_method.Code,
                country_code = order.Consignee_countrycode,
                order_weight = order.Order_weight,
                order_pieces = order.Order_pieces,
                mail_cargo_type = order.Mail_cargo_type.Key,
                insurance_value = order.Order_insurance_value,
                order_info = order.Order_info,
                Consignee = new
                {
                    consignee_name = order.Consignee_name,
                    consignee_company = order.Consignee_company,
                    consignee_province = order.Consignee_province,
                    consignee_city = order.Consignee_city,
                    consignee_street = order.Consignee_street,
                    consignee_postcode = order.Consignee_postcode,
                    consignee_telephone = order.Consignee_telephone,
                    consignee_mobile = order.Consignee_mobile,
                    consignee_email = order.Consignee_email
                },
                Shipper = new
                {
                    shipper_name = sender.SendContact,
                    shipper_company = sender.SendCompany,
                    shipper_countrycode = sender.SendCountry,
                    shipper_province = sender.SendProvince,
                    shipper_city = sender.SendCity,
                    shipper_street = sender.SendAddress,
                    shipper_postcode = sender.SendPostCode,
                    shipper_telephone = sender.SendTel,
                    shipper_mobile = sender.SendMobile
                },
                ItemArr = order.ContainProduct.Select(p => new
                {
                    invoice_enname = p.CustomsTitleEn,
                    invoice_cnname = p.CustomsTitleCn,
                    invoice_weight = p.Weight,
                    invoice_quantity = p.Quantity,
                    unit_code = p.Unit,
                    invoice_unitcharge = p.UnitPrice,
                    sku = p.Sku,
                    invoice_note = p.Remark
                }).ToArray()
            };
            // Json.NET's default settings write null members as JSON null rather than omitting
            // them.
            return JsonConvert.SerializeObject(data);
        }
    }
}
