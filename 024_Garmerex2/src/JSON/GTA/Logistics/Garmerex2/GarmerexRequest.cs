/*
 * Builds, signs and posts JSON requests to the carrier system, and serves as the base of every
 * request type here. A subclass passes its request name to the constructor and adds its own public
 * properties, which Json.NET writes alongside RequestName, icID, TimeStamp and MD5. Post signs the
 * request with SetAccount, uploads the serialized body to the address from GetRequestAddress,
 * parses the reply and turns authorization codes into UnlicensedException. GetErrorMessage maps
 * the other codes to text.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 物流商系统（EmsData）的一个 Json 请求：请求名（RequestName）、授权Id（icID）、时间戳（TimeStamp）
    /// 和签名（MD5：授权Id + 时间戳 + 授权密钥）。属性名即报文字段名，由 Json.NET 序列化。
    /// 同一系统由多个物流公司使用，物流公司的显示说明（DisplayAttribute.Description）为其系统的主机名。
    /// </summary>
    public abstract class GarmerexRequest
    {
        /// <summary>
        /// 签名时间戳的起点，时间戳为此后的毫秒数
        /// </summary>
        private static readonly DateTime _startDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        protected GarmerexRequest(string requestName)
        {
            RequestName = requestName;
        }

        public string RequestName { get; private set; }

        public long icID { get; private set; }

        public long TimeStamp { get; private set; }

        public string MD5 { get; private set; }

        /// <summary>
        /// 设置授权账号，并以当前时间重新签名
        /// </summary>
        public void SetAccount(long id, string secretKey)
        {
            icID = id;
            // Milliseconds since the Unix epoch in UTC. The carrier answers -720 when this drifts
            // past its sync threshold, so each post re-signs with the current time.
            TimeStamp = (long)(DateTime.UtcNow - _startDate).TotalMilliseconds;
            // The signed text is a plain concatenation without separators: id 12, TimeStamp 1000
            // and key "k" give "121000k".
            MD5 = GenMD5(id.ToString() + TimeStamp + secretKey);
        }

        public string Serialize(SerializeType type)
        {
            // Serializes the runtime object, so subclass properties are included. Call SetAccount
            // first, or icID, TimeStamp and MD5 go out with their defaults.
            return SerializeHelper.Serialize<object>(this, type);
        }

        /// <summary>
        /// 物流公司系统的主机名
        /// </summary>
        protected static string GetHost(LogisticsCompany company)
        {
            return company.GetDisplayDescription();
        }

        /// <summary>
        /// 提交请求的地址
        /// </summary>
        public virtual string GetRequestAddress(LogisticsCompany company)
        {
            return string.Format("http://{0}/cgi-bin/EmsData.dll?DoApp", GetHost(company));
        }

        /// <summary>
        /// 用授权账号签名后提交，返回物流商的应答。授权Id或签名不正确时抛出 UnlicensedException。
        /// </summary>
        protected JObject Post(LogisticsCompany company, long id, string secretKey)
        {
            // Signing must come before Serialize below, because the signature fields are part of
            // the body.
            SetAccount(id, secretKey);
            string response;
            try
            {
                using (var client = new WebClient())
                {
                    response = Encoding.UTF8.GetString(client.UploadData(GetRequestAddress(company), Encoding.UTF8.GetBytes(Serialize(SerializeType.Json))));
                }
            }
            catch (WebException)
            {
                // Any WebException, including an HTTP error status, surfaces as
                // NotFoundServiceException. A reply that is not a JSON object fails later, in
                // JObject.Parse.
                throw new NotFoundServiceException();
            }
            var json = JObject.Parse(response);
            int returnValue = json.Value<int>("ReturnValue");
            // Only these four codes throw: not authorized, bad Id, unknown Id and key mismatch.
            // Every other code, such as -7 or -720, comes back for the caller to judge.
            if (returnValue == -8 || returnValue == -710 || returnValue == -711 || returnValue == -731)
            {
                throw new UnlicensedException(GetErrorMessage(returnValue));
            }
            return json;
        }

        /// <summary>
        /// 应答代码（ReturnValue）的说明
        /// </summary>
        public string GetErrorMessage(int returnValue)
        {
            switch (returnValue)
            {
                case 0: return "没有结果或零处理";
                case -1: return "唯一性字段值重复，操作失败";
                case -2: return "记录不存在，操作失败";
                case -3: return "未提供必须的请求参数，操作失败";
                case -4: return "请求不支持，版本错误或请求未实现";
                case -5: return "Json数据格式错误,未解析出[RequestName]";
                case -6: return "Json数据格式错误,双引号配对异常";
                case -7: return "安全校验失败，不是配置的IP或数字签名错误";
                case -8: return "未获授权";
                case -9: return "EmsData.dll程序错误，通常为数据库查询失败";
                case -10: return "未准备好数据，稍后再试";
                case -14: return "未提供快递类别(cEmsKind)";
                case -15: return "未定义快递类别的转单获取";
                case -710: return "授权Id错误，未提供或小于1";
                case -711: return "授权Id错误，客户不存在";
                case -720: return "TimeStamp 错误，超出了同步阈值";
                case -730: return "MD5 错误，长度不是32字符";
                case -731: return "MD5 错误，授权密钥不匹配";
                case -810: return "cEmsKind错误，不支持";
                case -820: return "iSP_Type错误，接口不支持";
                case -821: return "iSP_Type错误，相关接口未初始化";
                case -9999: return "数据库忙，稍后再试！";
                default: return "未知错误";
            }
        }

        private static string GenMD5(string data)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(data)))
                {
                    // Two lowercase hex digits per byte give the 32-character digest the carrier
                    // checks for; a wrong length is answered with -730.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
