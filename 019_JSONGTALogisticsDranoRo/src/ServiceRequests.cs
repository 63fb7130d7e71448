/*
 * Builds request bodies for a carrier's JSON API, serialized by Json.NET under the names given in
 * JsonProperty. Every request carries the account check under "openapi". The tracking and label
 * requests also carry an interface type and a list of carrier bill numbers, and the paper-format
 * request carries a channel code. All properties have private setters, so their values come only
 * through the constructors.
 */
using System.Collections;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// 接口验证信息：客户编码和验证码，与下单、取仓库的请求一样以 openapi 发送
    /// </summary>
    public class CheckWord
    {
        /// <summary>
        /// Both values are sent as given; nothing here checks them for null or blank.
        /// </summary>
        public CheckWord(string loginName, string passwd)
        {
            LoginName = loginName;
            Passwd = passwd;
        }

        [JsonProperty("login_name")]
        public string LoginName { get; private set; }

        [JsonProperty("passwd")]
        public string Passwd { get; private set; }
    }

    /// <summary>
    /// 物流商单号
    /// </summary>
    public class CorpBillidData
    {
        public CorpBillidData(string corpBillid)
        {
            CorpBillid = corpBillid;
        }

        [JsonProperty("corpBillid")]
        public string CorpBillid { get; private set; }
    }

    /// <summary>
    /// 查询跟踪号（searchOrderTracknumber）的请求
    /// </summary>
    public class QueryTrackNumberServiceRequest
    {
        /// <summary>
        /// CorpBillidDatas is an untyped ArrayList, and Json.NET writes each element by its runtime
        /// type. A CorpBillidData element is written as an object with a single corpBillid member.
        /// </summary>
        public QueryTrackNumberServiceRequest(CheckWord checkWord, ArrayList corpBillidDatas, string interfaceType)
        {
            CheckWord = checkWord;
            CorpBillidDatas = corpBillidDatas;
            InterfaceType = interfaceType;
        }

        [JsonProperty("openapi")]
        public CheckWord CheckWord { get; private set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [JsonProperty("interface_type")]
        public string InterfaceType { get; private set; }

        [JsonProperty("corpBillidDatas")]
        public ArrayList CorpBillidDatas { get; private set; }
    }

    /// <summary>
    /// 打印标签（printOrderLabel）的请求
    /// </summary>
    public class RoutingServiceRequest
    {
        /// <summary>
        /// printContent is one comma-separated string; for example, "1,3" asks for address and
        /// picking content, as the property comment describes.
        /// </summary>
        public RoutingServiceRequest(CheckWord checkWord, ArrayList corpBillidDatas, string interfaceType, string paperCode, string printContent)
        {
            CheckWord = checkWord;
            CorpBillidDatas = corpBillidDatas;
            InterfaceType = interfaceType;
            PaperCode = paperCode;
            PrintContent = printContent;
        }

        [JsonProperty("openapi")]
        public CheckWord CheckWord { get; private set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [JsonProperty("interface_type")]
        public string InterfaceType { get; private set; }

        /// <summary>
        /// 标签格式（单证代码）
        /// </summary>
        [JsonProperty("paperCode")]
        public string PaperCode { get; private set; }

        /// <summary>
        /// 打印内容：1 地址，2 报关，3 配货，以逗号分隔
        /// </summary>
        [JsonProperty("printContent")]
        public string PrintContent { get; private set; }

        [JsonProperty("corpBillidDatas")]
        public ArrayList CorpBillidDatas { get; private set; }
    }

    /// <summary>
    /// 查询渠道可用标签格式（searchPrintPaper）的请求
    /// </summary>
    public class RoutingServiceRequest2
    {
        /// <summary>
        /// Needs only the account check and a channel code, with no bill numbers.
        /// </summary>
        public RoutingServiceRequest2(CheckWord checkWord, string channelCode)
        {
            CheckWord = checkWord;
            ChannelCode = channelCode;
        }

        [JsonProperty("openapi")]
        public CheckWord CheckWord { get; private set; }

        [JsonProperty("channelCode")]
        public string ChannelCode { get; private set; }
    }
}
