/*
 * Builds a SOAP 1.1 envelope for a createAndAuditOrder call from a LogisticsOrderLDO, with the
 * account's secret key sent as userToken and one declareItems element per product line.
 * ValidateAccountDataType and ValidateOrderDataType check the two inputs CreateSubmitData needs:
 * the secret key and a non-empty product list. The returned string is the whole envelope text.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace JSON.LogisticsDock.Service
{
    /// <summary>
    /// 趣物流接口
    /// </summary>
    internal class SziceLogisticsApi : LogisticsApi
    {
        #region 抽象方法
        /// <summary>
        /// 获取物流商开通的物流线路列表
        /// </summary>
        /// <returns>物流线路列表</returns>
        protected override IList<LogisticsChannelLDO> GetChannels()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取物流商标签打印方式
        /// </summary>
        /// <returns>物流商标签打印方式列表</returns>
        protected override IList<LabelTypeLDO> GetLabelType()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 验证账户
        /// </summary>
        /// <returns>是否验证通过</returns>
        protected override bool VerifyAccount()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 验证账户数据
        /// </summary>
        /// <param name="account">账户数据</param>
        protected override void ValidateAccountDataType(LogisticsAccountLDO account)
        {
            // SecretKey is the only account value CreateSubmitData uses (sent as userToken), so
            // name and password are not checked.
            if (string.IsNullOrWhiteSpace(account.SecretKey)) throw new Exception("授权秘钥为空");
        }

        /// <summary>
        /// 验证订单数据
        /// </summary>
        /// <param name="order">订单数据</param>
        protected override void ValidateOrderDataType(LogisticsOrderLDO order)
        {
            // A null list would fail in CreateSubmitData's foreach, and an empty one would send no
            // declareItems and pieces "0", so both are rejected.
            if (order.ProductList == null || order.ProductList.Count == 0)
            {
                throw new Exception("订单产品为空");
            }
        }

        /// <summary>
        /// 验证标签打印参数数据
        /// </summary>
        /// <param name="printParameter">标签打印参数数据</param>
        protected override void ValidatePrintParameterDataType(PrintParameterLDO printParameter)
        {
        }

        /// <summary>
        /// 创建提交物流商的数据
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns>提交物流商的数据</returns>
        protected override string CreateSubmitData(LogisticsOrderLDO order)
        {
            var sw = new System.IO.StringWriter();
            using (var w = new XmlTextWriter(sw))
            {
                // Binds prefix s to the SOAP envelope namespace. Body passes a null namespace, so
                // the writer resolves s from this in-scope binding.
                w.WriteStartElement("s", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("s", "Body", null);
                // Declares the xsi and xsd prefixes on Body as xmlns attributes; no element below
                // uses them.
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                // An empty prefix with a namespace makes the service namespace the default
                // namespace on createAndAuditOrder.
                w.WriteStartElement("", "createAndAuditOrder", "http://service.hop.service.ws.hlt.com/");
                // Passing an empty namespace places userToken, and likewise createOrderRequest
                // with its children, outside that default namespace.
                w.WriteStartElement("userToken", "");
                    w.WriteValue(Account.SecretKey);
                w.WriteEndElement();
                w.WriteStartElement("createOrderRequest", "");
                    // cargoCode, goodsCategory and insured get the same fixed value for every
                    // order.
                    w.WriteElementString("cargoCode", "W");
                    w.WriteElementString("city", order.City);
                    w.WriteElementString("consigneeCompanyName", "");
                    w.WriteElementString("consigneeMobile", order.Mobile);
                    w.WriteElementString("consigneeName", order.Contact);
                    w.WriteElementString("consigneePostcode", order.Postcode);
                    w.WriteElementString("consigneeTelephone", order.Tel);
                    // Writes one declareItems element per product line, carrying that line's own
                    // weight, quantity and unit price. Numbers use ToString without a culture, so
                    // separators follow the current culture.
                    foreach (var item in order.ProductList)
                    {
                        w.WriteStartElement("declareItems");
                            w.WriteElementString("cnName", item.TradeNameCn);
                            w.WriteElementString("customsNo", "");
                            w.WriteElementString("name", item.TradeNameEn);
                            w.WriteElementString("netWeight", item.DeclareWeight.ToString());
                            w.WriteElementString("pieces", item.Quantity.ToString());
                            w.WriteElementString("productMemo", item.Remark);
                            w.WriteElementString("unitPrice", item.UnitPrice.ToString());
                        w.WriteEndElement();
                    }
                    w.WriteElementString("destinationCountryCode", order.CountryCode);
                    w.WriteElementString("goodsCategory", "O");
                    w.WriteElementString("goodsDescription", "");
                    w.WriteElementString("insured", "N");
                    w.WriteElementString("orderNo", order.Number);
                    // pieces counts product lines rather than units. For example, lines with
                    // quantities 3 and 5 give pieces "2", while the declareItems elements carry 3
                    // and 5.
                    w.WriteElementString("pieces", order.ProductList.Count.ToString());
                    w.WriteElementString("province", order.Province);
                    // Shipper fields come from order.Sender, with the shipper phone taken from
                    // Sender.Mobile. Consignee fields come from the order itself.
                    w.WriteElementString("shipperAddress", order.Sender.Street);
                    w.WriteElementString("shipperName", order.Sender.Name);
                    w.WriteElementString("shipperPostcode", order.Sender.Postcode);
                    w.WriteElementString("shipperTelephone", order.Sender.Mobile);
                    w.WriteElementString("street", order.Street1);
                    // trackingNo carries any tracking number already on the order, and
                    // transportWayCode carries the selected LogisticsWay value.
                    w.WriteElementString("trackingNo", order.TrackingNumber);
                    w.WriteElementString("transportWayCode", order.LogisticsWay.Value);
                    w.WriteElementString("weight", order.DeclaleWeight.ToString());
                // These four end calls close createOrderRequest, createAndAuditOrder, Body and
                // Envelope in that order; userToken was closed earlier.
                w.WriteEndElement();   
                w.WriteEndElement();  
                w.WriteEndElement();
                w.WriteEndElement();
                // Flush moves buffered output into the StringWriter before ToString reads it
                // inside the using block.
                w.Flush();
                return sw.ToString();
            }
        }

        /// <summary>
        /// 提交物流信息到物流商
        /// </summary>
        /// <param name="submitData">提交物流商的数据</param>
        /// <returns>提交返回结果</returns>
        protected override SubmitResultLDO Submit(string submitData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 打印物流标签到PDF文件
        /// </summary>
        /// <param name="printParameter">标签打印参数</param>
        /// <param name="trackNumbers">物流跟踪号</param>
        /// <returns>PDF文件地址</returns>
        protected override string PrintLabel(PrintParameterLDO printParameter, List<string> trackNumbers)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取物流物流详情
        /// </summary>
        /// <param name="trackNo">跟踪号</param>
        protected override SubmitResultLDO QueryLogisticsInfo(string trackNo)
        {
            throw new NotImplementedException();
        }
    }
    #endregion
}
