/*
 * Builds an editable logistics order from a store order and a carrier. The constructor copies the
 * order number, remark, tracking data, recipient address and product lines into settable
 * properties, so edits made before submission leave Source untouched. Each product line becomes a
 * LogisticsOrderProduct that carries customs declaration values, with fallbacks for a missing
 * declared value and weight. The channel code, submit parameters, sender and pickup addresses
 * start empty and are filled in later by whoever holds the order. Error recomputes the missing
 * required fields on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// 按物流规则分给一家物流公司的订单：收件人与商品取自店铺订单（Source），可在提交前修改
    /// </summary>
    public class LogisticsOrder
    {
        public LogisticsOrder(LogisticsOrder2 source, LogisticsCompany company)
        {
            Source = source;
            Company = company;
            Number = source.Number;
            Remark = source.Remark;
            // The new logistics record wins over the old one; when neither exists, TrackingNumber
            // and Other1 stay null.
            var logistics = source.NewLogistics ?? source.OldLogistics;
            if (logistics != null)
            {
                TrackingNumber = logistics.TrackingNumber;
                Other1 = logistics.PostAccountId;
            }
            var receiver = source.Receiver;
            if (receiver != null)
            {
                Name = receiver.Name;
                Email = receiver.Email;
                // A blank Street1 falls back to the receiver's Street, so either source field can
                // satisfy the Error check on Street1.
                Street1 = string.IsNullOrWhiteSpace(receiver.Street1) ? receiver.Street : receiver.Street1;
                Street2 = receiver.Street2;
                City = receiver.City;
                Province = receiver.Province;
                // Only the country code is kept; a receiver with no country leaves Country null,
                // which Error reports as missing.
                Country = receiver.Country == null ? null : receiver.Country.Code;
                Postcode = receiver.Postcode;
                Mobile = receiver.Mobile;
                Tel = receiver.Tel;
            }
            // A null product list becomes an empty collection, so ProductList is never null and
            // Error can read Count without a null check.
            ProductList = new ObservableCollection<LogisticsOrderProduct>(
                (source.Products ?? Enumerable.Empty<LogisticsProduct2>()).Select(p => new LogisticsOrderProduct(p)));
        }

        /// <summary>
        /// 店铺订单
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 物流公司
        /// </summary>
        public LogisticsCompany Company { get; private set; }

        public string Number { get; set; }

        public string TrackingNumber { get; set; }

        /// <summary>
        /// 物流商的单号
        /// </summary>
        public string Other1 { get; set; }

        public string Remark { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Street1 { get; set; }

        public string Street2 { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        /// <summary>
        /// 国家简码
        /// </summary>
        public string Country { get; set; }

        public string Postcode { get; set; }

        public string Mobile { get; set; }

        public string Tel { get; set; }

        public ObservableCollection<LogisticsOrderProduct> ProductList { get; private set; }

        /// <summary>
        /// 渠道代码
        /// </summary>
        public string LogisticsWay { get; set; }

        public SubmitParameterBase SubmitParameters { get; set; }

        public LogisticsAddress Sender { get; set; }

        public LogisticsAddress Pickup { get; set; }

        /// <summary>
        /// 未填的必填项
        /// </summary>
        public string Error
        {
            // The checks are rebuilt on each read, in a fixed order, and joined with semicolons;
            // an empty string means every required field is present. For example, a blank Name and
            // City with one product gives the recipient message, then the city message, separated
            // by one semicolon.
            get
            {
                var errors = new List<string>();
                if (string.IsNullOrWhiteSpace(Name))
                    errors.Add("收件人不能为空");
                if (string.IsNullOrWhiteSpace(Street1))
                    errors.Add("街道地址不能为空");
                if (string.IsNullOrWhiteSpace(City))
                    errors.Add("城市不能为空");
                if (string.IsNullOrWhiteSpace(Country))
                    errors.Add("国家不能为空");
                // Only the number of lines is checked here; the declared values and weights of the
                // lines are not validated.
                if (ProductList.Count == 0)
                    errors.Add("至少要有一个商品");
                return string.Join(";", errors);
            }
        }
    }

    /// <summary>
    /// 物流订单中的一个商品（报关信息）
    /// </summary>
    public class LogisticsOrderProduct : ICloneable
    {
        /// <summary>
        /// Copies the product's fields; when the product has no declared value the unit price is
        /// used (UnitPrice 12.5 with DeclareValue null gives 12.5), and a missing declared weight
        /// becomes 0.
        /// </summary>
        public LogisticsOrderProduct(LogisticsProduct2 product)
        {
            ProductId = product.ProductId;
            OrderId = product.OrderId;
            Title = product.Title;
            ImageUri = product.ImageUri;
            SkuCode = product.SkuCode;
            SkuProperties = product.SkuProperties;
            Quantity = product.Quantity;
            Unit = product.Unit;
            UnitPrice = product.UnitPrice;
            DeclareValue = product.DeclareValue ?? product.UnitPrice;
            DeclareWeight = product.DeclareWeight ?? 0;
            TradeNameEn = product.TradeNameEn;
            TradeNameCn = product.TradeNameCn;
            Remark = product.Remark;
        }

        public string ProductId { get; set; }

        public string OrderId { get; set; }

        public string Title { get; set; }

        public string ImageUri { get; set; }

        public string SkuCode { get; set; }

        public string SkuProperties { get; set; }

        public int Quantity { get; set; }

        public string Unit { get; set; }

        public double UnitPrice { get; set; }

        /// <summary>
        /// 单个申报价值
        /// </summary>
        public double DeclareValue { get; set; }

        /// <summary>
        /// 单个申报重量
        /// </summary>
        public double DeclareWeight { get; set; }

        public string TradeNameEn { get; set; }

        public string TradeNameCn { get; set; }

        /// <summary>
        /// 海关编码
        /// </summary>
        public string HSCode { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// MemberwiseClone gives a shallow copy; because every property is a string or a number,
        /// changing the clone's properties leaves the original as it was.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
