/*
 * Connects the Veldevex carrier to the host's ILogistics2 contract. Order creation is handed to
 * the CreateOrder dialog. A tracking lookup sends the tracking number as JSON to the SOAP entry
 * point under "gettrack" and reads back the carrier's number. Label printing throws, and Dispose
 * does nothing.
 */
using System;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.Veldevex.QServiceReference;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.Veldevex
{
    /// <summary>
    /// 物流插件：下单打开 CreateOrder 窗口，跟踪查询调用 ServiceEntrance 的 "gettrack"；不提供标签打印。
    /// </summary>
    public class VeldevexLogistics : ILogistics2
    {
        /// <summary>
        /// 物流公司编码
        /// </summary>
        public LogisticsCompany Company { get { return LogisticsCompany.Veldevex; } }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // The dialog's boolean result is returned unchanged as the success flag.
            return CreateOrder.ShowDialog(datas, type);
        }

        /// <summary>
        /// 按跟踪号查询服务商单号
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // If login validation fails, or the reply below is blank, execution falls through to
            // the NotImplementedException at the end.
            if (Helper.ValidationLogin())
            {
                string[] userInfo = Helper.GetAccount();
                // Serializes to an object with one property, hawbcodes, holding the package's
                // tracking number.
                var paesJson = JsonConvert.SerializeObject(new
                {
                    hawbcodes = package.TrackingNumber
                });

                using (PublicServiceSoapClient st = Helper.Create())
                {
                    string data = st.ServiceEntrance(userInfo[0], userInfo[1], "gettrack", paesJson);
                    if (!string.IsNullOrWhiteSpace(data))
                    {
                        JObject paesData = JObject.Parse(data);
                        if (paesData.Value<int>("success") == 1)
                        {
                            // Only the first element of the data array is read. Its
                            // server_hawbcode becomes the result's first argument.
                            var serverhawbcode = paesData.Value<JArray>("data")[0].Value<string>("server_hawbcode");
                            return new LogisticsResult2(serverhawbcode, null);
                        }
                        // Any success value other than 1 throws with the Chinese message followed
                        // by the code in parentheses. For example, message "X" with success 0
                        // becomes "X(0)".
                        throw new Exception(string.Format("{0}({1})", paesData.Value<string>("cnmessage"), paesData.Value<int>("success")));
                    }
                }
            }
            throw new NotImplementedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }
}
