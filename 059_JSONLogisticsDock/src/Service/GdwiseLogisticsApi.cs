/*
 * Turns a LogisticsOrderLDO into an XML order document, posts it to a fixed endpoint and reads the
 * tracking number from the XML reply, by overriding LogisticsApi's abstract steps.
 * ValidateAccountDataType and ValidateOrderDataType check the values that CreateSubmitData later
 * writes. The string CreateSubmitData returns is the body that Submit sends. Credentials come from
 * the inherited Account property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace JSON.LogisticsDock.Service
{
    /// <summary>
    /// 威时物流商接口
    /// </summary>
    public class GdwiseLogisticsApi : LogisticsApi
    {
        /// <summary>
        /// Endpoint that Submit posts every order document to. It is static and read-only, so all
        /// instances share it.
        /// </summary>
        private static readonly string _submitUri = "http://www.superbpost.com/sbpost_api.asp";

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
        /// <exception cref="System.Exception">账户数据验证失败返回的异常信息</exception>
        protected override void ValidateAccountDataType(LogisticsAccountLDO account)
        {
            // All three values are required: CreateSubmitData writes Name and Password as username
            // and password, and SecretKey as ppbyb_api_key. The checks run in order, so only the
            // first missing value is reported.
            if (string.IsNullOrWhiteSpace(account.Name)) throw new Exception("账号名为空");
            if (string.IsNullOrWhiteSpace(account.Password)) throw new Exception("密码为空");
            if (string.IsNullOrWhiteSpace(account.SecretKey)) throw new Exception("秘钥为空");
        }

        /// <summary>
        /// 验证订单数据
        /// </summary>
        /// <param name="order">订单数据</param>
        /// <exception cref="System.Exception">订单数据验证失败返回的异常信息</exception>
        protected override void ValidateOrderDataType(LogisticsOrderLDO order)
        {
            // CreateSubmitData reads ProductList[0] and ProductList.Count, so a null or empty list
            // is rejected here with a message.
            if (order.ProductList == null || order.ProductList.Count == 0)
            {
                throw new Exception("订单产品为空");
            }
            // Passes when at least one sender number is non-blank. For example, an empty Tel with
            // Mobile set still passes.
            if (string.IsNullOrWhiteSpace(order.Sender.Tel) && string.IsNullOrWhiteSpace(order.Sender.Mobile))
            {
                throw new Exception("寄件人电话或手机必填一项");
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
            // No WriteStartDocument call is made, so the text starts at the orders element with no
            // XML declaration.
            var sw = new System.IO.StringWriter();
            using (var w = new XmlTextWriter(sw))
            {
                // The login pair sits directly under orders, next to a single order element.
                // Fields written as "" come out as empty elements rather than being left out.
                w.WriteStartElement("orders");
                    w.WriteElementString("username", Account.Name);
                    w.WriteElementString("password", Account.Password);
                    w.WriteStartElement("order");
                        w.WriteElementString("zx_type", order.LogisticsWay.Value);
                        w.WriteElementString("guid", order.Number);
                        w.WriteElementString("otype", "");
                        w.WriteElementString("ppbyb_api_key", Account.SecretKey);
                        w.WriteElementString("printcode", "");
                        w.WriteElementString("from", order.Sender.Name);
                        w.WriteElementString("sender_addres", order.Sender.Street);
                        w.WriteElementString("sender_province", order.Sender.Province);
                        w.WriteElementString("sender_city", order.Sender.City);
                        w.WriteElementString("sender_phone", order.Sender.Tel);
                        w.WriteElementString("sender_postcode", order.Sender.Postcode);
                        
                        w.WriteElementString("to", order.Contact);
                        w.WriteElementString("to_local", "");
                        w.WriteElementString("recipient_addres", order.Street1);
                        w.WriteElementString("recipient_country", order.CountryEn);
                        w.WriteElementString("recipient_province", order.Province);
                        w.WriteElementString("recipient_city", order.City);
                        w.WriteElementString("recipient_postcode", order.Postcode);
                        w.WriteElementString("recipient_phone", order.Mobile);
                        // Only the first product line's Chinese name and declared value are sent,
                        // while num counts product lines rather than units. For example, three
                        // lines give num "3", and a first-line value of 12.5 gives single_price
                        // "12.50" under a culture that uses a period.
                        w.WriteElementString("content", order.ProductList[0].TradeNameCn);
                        w.WriteElementString("type_no", "");
                        w.WriteElementString("weight", order.DeclaleWeight.ToString());
                        w.WriteElementString("num", order.ProductList.Count.ToString());
                        w.WriteElementString("single_price", order.ProductList[0].DeclareValue.ToString("0.00"));
                        w.WriteElementString("from_country", "");
                        w.WriteElementString("user_desc", "");
                        w.WriteElementString("trande_no", "");
                        w.WriteElementString("trade_amount", "");
                    w.WriteEndElement();
                w.WriteEndElement();
                // Flush pushes buffered output into the StringWriter. ToString runs inside the
                // using block, so the text is captured before the writer is disposed.
                w.Flush();
                return sw.ToString();
            }
        }

        /// <summary>
        /// 提交物流信息到物流商
        /// </summary>
        /// <param name="submitData">提交物流商的数据</param>
        /// <returns>提交返回结果</returns>
        /// <exception cref="System.Exception">提交物流信息到物流商失败返回的异常信息</exception>
        protected override SubmitResultLDO Submit(string submitData)
        {
            using (var client = new WebClient())
            {
                // The body is the UTF-8 bytes of the XML, and the reply is decoded as UTF-8 too.
                // UploadData throws WebException on HTTP or network failure, and that exception
                // propagates to the caller.
                var resultString = ASCIIEncoding.UTF8.GetString(client.UploadData(_submitUri, "POST", Encoding.UTF8.GetBytes(submitData)));
                var returnXml = new XmlDocument();
                // A null XmlResolver stops LoadXml from fetching external DTDs or entities named
                // in the reply. LoadXml throws XmlException if the reply is not well-formed.
                returnXml.XmlResolver = null;
                returnXml.LoadXml(resultString);
                // A status of "0" means the request was accepted, but the barcode element can
                // still carry an error_message attribute. A tracking number is returned only when
                // that attribute is blank.
                if (string.Compare(returnXml.GetElementInnerText("status"), "0") == 0)
                {
                    var message = returnXml.GetElementsByTagName("barcode")[0].GetAttributeValue("error_message");
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        // The inner text of barcode becomes the tracking number. The other
                        // SubmitResultLDO fields stay unset.
                        var trackNumber = returnXml.GetElementInnerText("barcode");
                        return new SubmitResultLDO(trackNumber);
                    }
                    else
                    {
                        throw new Exception(message);
                    }
                }
                else
                {
                    // Any other status, e.g. "1", throws with the text of the error_message
                    // element.
                    var message = returnXml.GetElementInnerText("error_message");
                    throw new Exception(message);
                }
            }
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
