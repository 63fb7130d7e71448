/*
 * Adapts the EShun SOAP service to the ILogistics2 contract. Order creation is handed to the
 * CreateOrder dialog and label printing to the PrintLabels dialog, while tracking queries go
 * straight to the service's gettrack method. A service call first checks Helper.ValidationLogin,
 * takes the token and key pair from Helper.GetAccount, sends a JSON parameter string and reads
 * back a JSON reply whose success field must equal 1. No connection is kept between calls; each
 * query opens and disposes its own client.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics.EShun.EShunServiceReference;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace JSON.GTA.Logistics.EShun
{
    class EShunLogistics : ILogistics2, IDisposable
    {
        #region -- ILogistics Members -                          -
        /// <summary>
        /// 物流公司编码
        /// </summary>
        public LogisticsCompany Company { get { return LogisticsCompany.EShun; } }

        /// <summary>
        /// 创建物流单
        /// </summary>
        /// <param name="datas">订单信息集合。</param>
        /// <param name="type">店铺类别。</param>
        /// <returns>创建成功返回 true，创建失败返回 false。</returns>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type )
        {
            // The CreateOrder dialog decides the result for the whole batch; nothing is sent to
            // the service from this method.
            return CreateOrder.ShowDialog(datas, type);
        }
        /// <summary>
        ///获取单条物流信息
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                string[] userInfo = Helper.GetAccount();
                // The service expects the tracking number under the hawbcodes key, so the
                // parameter string looks like {"hawbcodes":"ABC"}.
                var PaesJson = JsonConvert.SerializeObject(new
                {
                    hawbcodes = package.TrackingNumber
                });

                using (EShunServiceReference.PublicServiceSoapClient st = new PublicServiceSoapClient())
                {
                    string data = st.ServiceEntrance(userInfo[0], userInfo[1], "gettrack", PaesJson);
                    if (!string.IsNullOrWhiteSpace(data))
                    {
                        JObject paesData = JObject.Parse(data);
                        int success = paesData.Value<int>("success");
                        if (success == 1)
                        {
                            // Only the first element of the data array is read, and its
                            // server_hawbcode becomes the tracking number of the returned result.
                            var jaa = paesData.Value<JArray>("data");
                            var serverhawbcode = jaa[0].Value<string>("server_hawbcode");
                            return new LogisticsResult2(serverhawbcode, null);
                        }
                        else
                        {
                            // A reply whose success is not 1 becomes an exception combining
                            // cnmessage and the code, e.g. cnmessage "x" with success 0 gives
                            // "x(0)".
                            throw new Exception(string.Format("{0}({1})",
                                      paesData.Value<string>("cnmessage"), paesData.Value<int>("success")));

                        }
                    }
                }
            }
            // Reached when login validation fails or the reply is blank, so callers see
            // NotImplementedException in those cases.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取物流标签
        /// </summary>
        /// <param name="packageList">跟踪号</param>
        /// <returns></returns>
        public bool GetPrintLabels(LogisticsPackage[] packageList, JSON.GTA.API.Contract.ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                List<string> codes = new List<string>();
                foreach (LogisticsPackage package in packageList)
                {
                    codes.Add(package.PackageCode);
                }
                // ShowDialog returns a nullable bool, and only an explicit true counts as success,
                // so closing the dialog any other way yields false.
                return new PrintLabels(codes.ToArray()).ShowDialog() == true;

            }
            return false;
        }

        #endregion

        /// <summary>
        /// 释放外部资源
        /// </summary>
        public void Dispose()
        {
            
        }
        public delegate bool Del(LogisticsPackage[] packageList);
    }
}
