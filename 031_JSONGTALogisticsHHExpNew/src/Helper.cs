/*
 * Shared plumbing for calling the HHExpNew web service. GetPostData wraps a service name and
 * optional JSON parameters in a SOAP envelope together with the stored token and key, posts it as
 * UTF-8 XML, and returns the reply's text content, which callers parse as JSON. IsAskSuccess and
 * GetErrorMessage then read the common ask and error fields of that JSON. ValidationLogin guards
 * operations by requiring two non-blank stored credentials and otherwise falls back to the login
 * window.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.HHExpNew.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace JSON.GTA.Logistics.HHExpNew
{
    public static class Helper
    {
        public static readonly string ApiUrl = "http://203.0.113.10/default/svc/web-service";
      

        /// <summary>
        /// Builds the envelope in this order: Envelope, then Body, then callService, containing
        /// paramsJson, appToken, appKey and service. Blank content omits paramsJson entirely.
        /// </summary>
        private static string CreatePostData(string method, string content = null)
        {
            using (StringWriter textWriter = new StringWriter())
            {
                XmlWriter writer = XmlWriter.Create(textWriter);
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                writer.WriteStartElement("SOAP-ENV", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteAttributeString("xmlns", "ns1", null, "http://www.example.org/Ec/");
                writer.WriteStartElement("SOAP-ENV", "Body", null);
                writer.WriteStartElement("ns1", "callService", null);
                // The stored access array is read as the token at index 0 and the key at index 1,
                // which assumes at least two entries. ValidationLogin checks exactly that before
                // callers reach here.
                string[] access = LogisticsCompany.HHExpNew.Read();
                if (!string.IsNullOrWhiteSpace(content))
                {
                    CreateXmlElement(writer, "paramsJson", content);
                }
                CreateXmlElement(writer, "appToken", access[0]);
                CreateXmlElement(writer, "appKey", access[1]);
                CreateXmlElement(writer, "service", method);
                // The three end calls close callService, Body and Envelope in reverse order of
                // opening.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                // Flushing and closing the XmlWriter pushes the buffered output into the
                // StringWriter before its text is read.
                writer.Flush();
                writer.Close();
                return textWriter.ToString();
            }
        }

        private static void CreateXmlElement(XmlWriter writer, string name, string value)
        {
            writer.WriteElementString(name, value);
        }

        public static string GetPostData(string method, string content = null)
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                string p = CreatePostData(method, content);
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                // The request body and the reply are both encoded as UTF-8, matching the declared
                // content type.
                string ret = Encoding.UTF8.GetString(client.UploadData(ApiUrl, Encoding.UTF8.GetBytes(p)));
                if (string.IsNullOrWhiteSpace(ret))
                {
                    throw new Exception("返回为空,请联系华翰物流");
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(ret);
                // InnerText concatenates all text nodes of the reply, so the JSON result embedded
                // in the SOAP response comes back without any XML markup.
                return doc.InnerText;
            }
        }

        /// <summary>
        /// 获取当前配置的登陆账号和密码
        /// </summary>
        /// <returns></returns>
        public static string[] GetCusPas()
        {
            return LogisticsCompany.HHExpNew.Read();
        }

        /// <summary>
        /// 当前账号验证，如果没有账号密码的话则直接显示登陆界面
        /// </summary>
        /// <returns></returns>
        public static bool ValidationLogin()
        {
            string[] access = GetCusPas();
            // Credentials count as present only when exactly two entries exist and both are
            // non-blank. Otherwise the outcome is whatever the login window returns.
            if (access != null && access.Length == 2 && !string.IsNullOrWhiteSpace(access[0]) && !string.IsNullOrWhiteSpace(access[1]))
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }


        /// <summary>
        /// 判断公共参数知否操作成功
        /// </summary>
        /// <param name="jo"></param>
        /// <returns></returns>
        public static bool IsAskSuccess(JObject jo)
        {
            // Success means the top-level ask field equals Success.
            return jo.Value<string>("ask").CompareTo("Success") == 0;
        }

        /// <summary>
        /// 获取返回值里的错误信息
        /// </summary>
        /// <param name="jo"></param>
        /// <returns></returns>
        public static string GetErrorMessage(JObject jo)
        {
            try
            {
                // Error details are first taken from the nested Error object's errMessage and
                // errCode.
                JObject e = jo.Value<JObject>("Error");
                string message = e.Value<string>("errMessage");
                string code = e.Value<string>("errCode");
                // When both nested values are blank, the top-level err_code and message fields are
                // used instead.
                if (string.IsNullOrWhiteSpace(message) && string.IsNullOrWhiteSpace(code))
                {
                   return string.Format("code:{0},message:{1}",jo.Value<string>("err_code"), jo.Value<string>("message"));
                }
                return string.Format("code:{0},message:{1}", code, message);
            }
            catch(Exception)
            {
                return string.Format("code:{0},message:{1}", jo.Value<string>("err_code"), jo.Value<string>("message"));
            }

        }
    }
}
