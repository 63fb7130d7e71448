/*
 * Holds the Weldetor service endpoints and the login check that other classes run before calling
 * the service. ValidationLogin reads the stored client number and password and posts them as a
 * form to the submit endpoint. It keeps the returned code in the shared static Code field. When no
 * usable pair is stored, it falls back to the login dialog, which sets the same field on success.
 * GetLoginXml builds a small authentication request document from a credential pair.
 */
namespace JSON.GTA.Logistics.Weldetor
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml;

    public static class Helper
    {
        /// <summary>
        /// Receives the form-encoded login post from both ValidationLogin and the login dialog.
        /// </summary>
        public const string WeldetorSubmitUrl = "http://203.0.113.10:8089/IntelinkAppWeb/WebService";

        public const string WeldetorGetwayUrl = "http://203.0.113.10:8089/IntelinkAppWeb/HubInService";

        public const string WeldetorPrintUrl = "http://203.0.113.10:8089/IntelinkAppWeb/parcel/orderPrintPage.jsf";

        public static bool ValidationLogin()
        {
            var cusPas = LogisticsClientHelper.Read(LogisticsCompany.Weldetor);
            // Only a stored pair with both entries non-blank is tried without the dialog; a
            // missing, short or blank pair goes straight to LoginWindow.ShowWindow.
            if (cusPas != null && cusPas.Length == 2 && !string.IsNullOrWhiteSpace(cusPas[0]) && !string.IsNullOrWhiteSpace(cusPas[1]))
            {
                using (WebClient client = new WebClient())
                {
                    try
                    {
                        // Both values are percent-escaped so characters such as & or = inside a
                        // password cannot split or add form fields.
                        string data = string.Format("clno={0}&password={1}", Uri.EscapeDataString(cusPas[0]), Uri.EscapeDataString(cusPas[1]));
                        client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        string result = Encoding.UTF8.GetString(client.UploadData(WeldetorSubmitUrl, Encoding.UTF8.GetBytes(data)));
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            var lastXml = new XmlDocument();
                            lastXml.LoadXml(result);
                            Code = lastXml.GetElementInnerText("code");
                            // A reply without a usable code is treated as a failed login and
                            // raised as an exception, not returned as false.
                            if (string.IsNullOrWhiteSpace(Code))
                            {
                                throw new Exception("账户认证失败！");
                            }

                        }
                        else
                        {
                            throw new Exception("账户认证失败！");
                        }

                        return true;

                    }
                    catch (Exception ex)
                    {
                        // The caller receives only the message text of any failure, including the
                        // authentication errors thrown above, and never a false result from this
                        // branch.
                        throw new Exception(ex.Message);
                    }


                }

            }
            return LoginWindow.ShowWindow();
        }

        public static string GetLoginXml(string[] datas)
        {
            using (var ms = new MemoryStream())
            {
                var setting = new XmlWriterSettings();
                setting.Encoding = new UTF8Encoding(true);
                setting.Indent = true;
                using (var writer = XmlWriter.Create(ms, setting))
                {
                    writer.WriteStartElement("CreateAndPreAlertOrderService");
                    // datas[0] is the client id and datas[1] the token, so the array must hold at
                    // least two entries.
                    writer.WriteElementString("authtoken", datas[1]);
                    writer.WriteElementString("clientid", datas[0]);
                    writer.WriteFullEndElement();
                }
                var body = Encoding.UTF8.GetString(ms.ToArray());
                // UTF8Encoding(true) writes a byte-order mark ahead of the declaration, and
                // GetString keeps it as a character; cutting at the first '<' removes it.
                return body.Substring(body.IndexOf('<'));
            }
        }

        /// <summary>
        /// Written by ValidationLogin and by LoginWindow's callback after a successful login.
        /// </summary>
        public static string Code = string.Empty;

        public static string[] GetCusPas()
        {
            var cusPas = LogisticsClientHelper.Read(LogisticsCompany.Weldetor);

            return cusPas;
        }
    }
}
