/*
 * Exposes this logistics integration through ILogistics2. The constructor stores the EUB mode, a
 * single domain and the display name in static Helper settings, and every later call reads them.
 * Order creation and label printing open dialogs chosen by that EUB flag, while tracking lookup
 * goes through LogisticsBLL and tries each configured service URL in turn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;
using JSON.GTA.API.Contract;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.CydaTix
{
    public class MainLogistics : ILogistics2, IDisposable
    {
        /// <summary>
        /// The settings land in static Helper members, so a second instance overwrites what the
        /// first one set.
        /// </summary>
        public MainLogistics(bool isEub, string logisticName, string domainName)
        {
            Helper.IsEUB = isEub;
            Helper.DomainNames = new List<string> { domainName };
            Helper.LogisticsName = logisticName;
        }

        public LogisticsCompany Company
        {
            get
            {
                return LogisticsCompany.TongYouYi;
            }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Returns false without opening a dialog when no order has a receiver with a country.
            if (datas.Where(d => d.Receiver != null && d.Receiver.Country != null).ToArray().Length == 0)
                return false;

            if (Helper.IsEUB)
            {
                return CreateEUBOrders.ShowDialog(datas, type);
            }
            else
            {
                return CreateOrder.ShowDialog(datas, type);
            }
        }


        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                using (WebClient webHelper = new WebClient())
                {
                    // Each URL is tried in order and the first success is returned. Earlier
                    // failures are ignored, and only the last URL's failure is rethrown with its
                    // message. A failed login check or an empty URL list ends in the
                    // number-not-found exception below.
                    var urls = Helper.GetDomainUrls("doApp");
                    int n = 0;
                    foreach (var url in urls)
                    {
                        try
                        {
                            return LogisticsBLL.CreateCurrent().QueryLogisticsInfo(package.TrackingNumber, url, Helper.GetClientAccount());
                        }
                        catch (Exception ex)
                        {
                            if (n == urls.Count - 1)
                                throw new Exception(ex.Message);
                        }
                        n++;
                    }
                }
            }
            throw new Exception("单号不存在");
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            var trackNumbers = new List<string>();

            foreach (var package in packageList)
            {
                trackNumbers.Add(package.TrackingNumber);
            }
            if (Helper.IsEUB)
            {
                var dialog1 = new PrintLabelsEUB(trackNumbers.ToArray());
                var dResult = dialog1.ShowDialog();
                // Returns true only when the dialog reports true; false or a dialog closed without
                // a result gives false.
                if (dResult != true)
                    return false;

                return dResult.HasValue;
            }

            var dialog = new PrintLabels(trackNumbers.ToArray());
            var result = dialog.ShowDialog();
            if (result != true)
                return false;

            return result.HasValue;
        }

        public void Dispose()
        {
        }


        /// <summary>
        /// Builds the same RecList query body as LogisticsBLL.GetQueryJosnStr: page 1, up to 100
        /// records, filtered by cqNum.
        /// </summary>
        private string GetJosnStr(long timestamp, string[] datas, string orderId)
        {
            string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
            StringBuilder str = new StringBuilder();

            //request requstName
            str.Append("{\"RequestName\":\"RecList\",");
            str.Append("\"icID\":" + datas[0] + ",");
            str.Append("\"TimeStamp\":" + timestamp + ",");
            str.Append("\"MD5\":\"" + md5 + "\",");
            str.Append("\"iPage\":1,");
            str.Append("\"iPagePer\":100,");
            str.Append("\"cqNum\":\"" + JsonText(orderId) + "\"}");

            return str.ToString();
        }

        /// <summary>
        /// Same escaping as in LogisticsBLL: escaped text without the enclosing quotes, and an
        /// empty string for null.
        /// </summary>
        private static string JsonText(string value)
        {
            if (value == null)
                return string.Empty;
            string quoted = JsonConvert.ToString(value);
            return quoted.Substring(1, quoted.Length - 2);
        }

    }
}
