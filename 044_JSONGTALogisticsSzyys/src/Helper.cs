/*
 * Talks to the carrier's SOAP order web service. It reads the stored account credentials and
 * builds SOAP envelopes that carry the user name and token in the header. It then posts them and
 * parses the shipping channel list out of the response. Channel data is cached in the static
 * SzyysChannelsList, which GetPrintTypeByChannel fills on first use by calling
 * GetLogisticsChannel. GetErrorMsgByCode turns service result codes into fixed messages for
 * display.
 */
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace JSON.GTA.Logistics.Szyys
{
    public class Helper
    {

        /// <summary>
        /// Endpoint that every request built in this class is posted to.
        /// </summary>
        public static readonly string Uri = "http://api.buylogic.cc/webservice/ordersOpenServiceHeader?wsdl";

        /// <summary>
        /// Returns the stored credential array for this carrier. CreatePostData reads index 0 as
        /// the user name and index 1 as the token.
        /// </summary>
        public static string[] GetAccountPwd()
        {
            return LogisticsClientHelper.Read(LogisticsCompany.Szyys);
        }

        /// <summary>
        /// 没有值信息时调用登陆窗口
        /// </summary>
        /// <returns></returns>
        public static bool ValidationLogin()
        {
            // Credentials count as present only when there are exactly two entries and neither is
            // blank; otherwise the login window's result decides.
            string[] accPwd = LogisticsClientHelper.Read(LogisticsCompany.Szyys);
            if (accPwd == null || accPwd.Length != 2 || string.IsNullOrWhiteSpace(accPwd[0]) || string.IsNullOrWhiteSpace(accPwd[1]))
            {
                return LoginWindow.ShowWindow();
            }

            return true;
        }

        /// <summary>
        /// Fetches the shipping channels together with their print types. It requires credentials
        /// and throws UnlicensedException when the user does not supply them.
        /// </summary>
        public static SzyysChannels[] GetLogisticsChannel()
        {

            if (ValidationLogin())
            {
                // getShipments takes no argument, so the empty parameter string leaves the body
                // element without arg0.
                string postData = CreatePostData(GetAccountPwd(), string.Empty, "getShipments");
                using (WebClient wc = new WebClient())
                {
                    // Posts the envelope as UTF-8 bytes and decodes the reply as UTF-8.
                    string resultXml = Encoding.UTF8.GetString(wc.UploadData(Uri, "POST", Encoding.UTF8.GetBytes(postData)));
                    if (string.IsNullOrWhiteSpace(resultXml))
                    { throw new System.Exception("获取物流返回为空，请联系客服"); }
                    else
                    {
                        // The JSON payload is taken from the first return element. The pattern
                        // excludes '>', so a payload containing it does not match, and the whole
                        // response is thrown as the message.
                        Regex rex = new Regex("<return>([^>]+)</return>");
                        if (rex.IsMatch(resultXml))
                        {
                            resultXml = rex.Match(resultXml).Groups[1].ToString();
                            JArray jarray = JArray.Parse(resultXml);
                            // An empty array counts as an error, and the raw payload becomes the
                            // exception message.
                            if (jarray == null || jarray.Count < 1)
                            {
                                throw new System.Exception(resultXml);
                            }
                            else
                            {
                                List<SzyysChannels> results = new List<SzyysChannels>();
                                foreach (var item in jarray)
                                {
                                    SzyysChannels channel = new SzyysChannels();
                                    channel.Key = item.Value<string>("shipmentId");
                                    channel.Name = item.Value<string>("name");
                                    channel.PrintTypes = new List<SzyysPrintType>();
                                    var type = item.Value<JArray>("printType");
                                    // A channel is added to the results only when its printType
                                    // array has at least one entry; other channels are skipped
                                    // entirely.
                                    if (type != null && type.Count >= 1)
                                    {
                                        foreach (var item2 in type)
                                        {
                                            SzyysPrintType stype = new SzyysPrintType();
                                            // Key takes the print type's value, and Name takes its
                                            // display name.
                                            stype.Key = item2.Value<string>("value");
                                            stype.Name = item2.Value<string>("name");
                                            channel.PrintTypes.Add(stype);
                                        }
                                        results.Add(channel);
                                    }


                                }
                                return results.ToArray();
                            }
                        }
                        else
                        {
                            throw new System.Exception(resultXml);
                        }
                    }
                }
            }
            else
            {
                throw new UnlicensedException("未填入授权信息");
            }
        }

        /// <summary>
        /// 创建XML数据
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static string CreatePostData(string[] data, string parameters, string method)
        {

            // Writes an envelope with the soapenv and yys namespaces, the credentials in the
            // header and one method element in the body. When parameters is not blank, it goes
            // into arg0 wrapped in CDATA markers.
            using (StringWriter sw = new StringWriter())
            {
                var writer = XmlWriter.Create(sw);
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                writer.WriteStartElement("soapenv", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteAttributeString("xmlns", "yys", null, "yysOrdersWebService");

                writer.WriteStartElement("soapenv", "Header", null);
                writer.WriteElementString("userName", data[0]);
                writer.WriteElementString("token", data[1]);
                writer.WriteEndElement();

                writer.WriteStartElement("soapenv", "Body", null);
                writer.WriteStartElement("yys", method, null);

                if (!string.IsNullOrWhiteSpace(parameters))
                {
                    // The writer escapes the CDATA markers, and any markup in parameters, as
                    // ordinary text; the Replace at the end restores them.
                    writer.WriteElementString("arg0", "<![CDATA[" + parameters + "]]>");
                }
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.Flush();
                writer.Close();

                // Turns every &lt; and &gt; in the document back into raw characters, including
                // any that came from the user name or token, so the server receives a real CDATA
                // section.
                return sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
            }
        }

        /// <summary>
        /// Builds the same envelope shape by string interpolation, with two arguments, arg0 and
        /// arg1. All values are inserted as they are, without XML escaping.
        /// </summary>
        public static string CreatePostPrintData(string[] data, string parameters1, string parameters2, string method)
        {
            return $"<?xml version=\"1.0\" encoding=\"utf-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:yys=\"yysOrdersWebService\"><soapenv:Header><userName>{data[0]}</userName><token>{data[1]}</token></soapenv:Header><soapenv:Body><yys:{method}><arg0>{parameters1}</arg0><arg1>{parameters2}</arg1></yys:{method}></soapenv:Body></soapenv:Envelope>";
        }

        /// <summary>
        /// Maps a service result code string to a fixed message. Several codes share the same text,
        /// and any code not listed returns the generic unknown-error message.
        /// </summary>
        public static string GetErrorMsgByCode(string code)
        {
            switch (code)
            {
                case "10066":
                    return "物品中文名必填，并且至少包含一个汉字";
                case "10062":
                    return "该渠道物品海关编号6位数字必填";
                case "10":
                    return "用户名或密码错误";
                case "11":
                    return "数据异常,请检查格式";
                case "12":
                    return "空数据,已自动忽略";
                case "13":
                    return "系统错误";
                case "14":
                    return "接口废弃,请联系技术人员";
                case "100":
                    return "客户渠道不存在";
                case "10000":
                    return "数据异常,请检查格式";
                case "10001":
                    return "订单的渠道不存在,请检查";
                case "10002":
                    return "订单的渠道禁用,请检查";
                case "10003":
                    return "订单的原单号为空，转单号不为空，请检查";
                case "10004":
                    return "原单号不可填写或不可用";
                case "10005":
                    return "转单号不可填写或不可用";
                case "10006":
                    return "国家不存在";
                case "10007":
                    return "渠道下该国家不通邮";
                case "10008":
                    return "订单收件人不存在或不符合要求,请检查";
                case "10009":
                    return "订单收件人地址不存在或不符合要求,请检查";
                case "10010":
                    return "订单收件人邮编不存在或不符合要求,请检查";
                case "10011":
                    return "订单收件人城市不存在,请检查";
                case "10012":
                    return "订单收件人州省长度大于50,请检查";
                case "10013":
                    return "订单发件人不存在,请检查";
                case "10014":
                    return "订单发件人电话不存在,请检查";
                case "10015":
                    return "订单发件人公司不存在,请检查";
                case "10016":
                    return "订单发件人地址不存在,请检查";
                case "10017":
                    return "订单发件人邮编不存在,请检查";
                case "10018":
                    return "订单发件人国家不存在,请检查";
                case "10019":
                    return "物品名称(中文名称)为空或不符合要求";
                case "10020":
                    return "物品数量为空或物品数量小于等于0";
                case "10021":
                    return "物品价格为空或小于等于0或超出限制";
                case "10022":
                    return "物品重量为空或小于等于0或超出限制";
                case "10023":
                    return "所有物品价格单位不一致";
                case "10024":
                    return "订单收件人公司为空或长度大于50";
                case "10025":
                    return "订单收件人电话为空或长度大于30";
                case "10026":
                    return "订单客户参考号为空或不可用";
                case "10027":
                    return "订单物品为空";
                case "10028":
                    return "海关编号不能包含中文";
                case "10029":
                    return "物品价格单位不正确";
                case "10030":
                    return "物品货号为空";
                case "10031":
                    return "物品原产国为空或不可用";
                case "120014":
                    return "收件人州省为空，请检查";
                case "20000":
                    return "数据异常,请检查格式";
                case "20001":
                    return "物品所属订单不存在";
                case "20003":
                    return "物品所属订单状态不正确";
                case "30000":
                    return "数据异常,请检查格式";
                case "40000":
                    return "数据异常,请检查格式";
                case "40001":
                    return "订单物品信息为空";
                case "40002":
                    return "订单状态不正确";
                case "40003":
                    return "暂不支持自动生成单号";
                case "40004":
                    return "未发现可分配单号";
                case "40005":
                    return "单号保存异常";
                case "40006":
                    return "请求国际单号异常";
                case "40007":
                    return "未发现原单号的存在";
                case "50000":
                    return "数据异常,请检查格式";
                case "50001":
                    return "订单所属商户错误";
                case "50002":
                    return "跟踪单号必须存在";
                case "50003":
                    return "订单状态必须为下单,物品信息必填";
                case "60000":
                    return "数据异常,请检查格式";
                case "60001":
                    return "订单所属商户错误";
                case "60002":
                    return "订单状态必须为预报";
                case "120001":
                    return "订单不存在或状态不正确";
                case "120002":
                    return "修改订单批次里有订单重复";
                case "120003":
                    return "订单已有跟踪号，不能修改";
                case "180000":
                    return "数据异常,请检查格式";
                case "180002":
                    return "打印订单的单号未产生";
                case "180003":
                    return "打印订单的渠道不一致";
                case "180004":
                    return "打印类型错误";
                default:
                    return "未知错误";
            }
        }

        /// <summary>
        /// Looks up the print types of one channel as pairs, with the display name as Key and the
        /// service value as Value. It loads the channel cache on first use, so it may make a
        /// network call or show the login window. An unknown channel code gives an empty list.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetPrintTypeByChannel(string channelCode)
        {
            try
            {
                List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>();
                if (SzyysChannelsList == null || SzyysChannelsList.Count < 0) { SzyysChannelsList = GetLogisticsChannel().ToList(); }
                // List.Find returns null when no channel key matches.
                var items = SzyysChannelsList.Find(t => t.Key == channelCode);
                if (items != null)
                {
                    foreach (var item in items.PrintTypes)
                    {
                        results.Add(new KeyValuePair<string, string>(item.Name, item.Key));
                    }
                }
                return results;
            }
            catch (System.Exception ex)
            {
                // Any failure, including network errors and UnlicensedException, is rethrown as a
                // plain Exception that carries only the original message.
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Process-wide channel cache shared by all callers; GetPrintTypeByChannel fills it when it
        /// is null.
        /// </summary>
        public static List<SzyysChannels> SzyysChannelsList = null;
    }
}
