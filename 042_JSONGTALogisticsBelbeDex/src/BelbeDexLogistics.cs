/*
 * Logistics plugin bound to the single carrier company passed in at construction. Each operation
 * uses that Company to pick the carrier's endpoint and its saved account. Order creation and label
 * printing are handed to dialogs. A tracking lookup first requires saved credentials, then queries
 * by the package's PostAccountId and turns the carrier's reply into a LogisticsResult2.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.BelbeDex
{
    /// <summary>
    /// 物流插件：同一订单接口的各物流商，按注册的物流公司取地址和账号
    /// </summary>
    public class BelbeDexLogistics : ILogistics2
    {
        public BelbeDexLogistics(LogisticsCompany company)
        {
            this.Company = company;
        }

        public LogisticsCompany Company { get; private set; }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // The batch and shop type go unchanged to the order dialog along with this instance's
            // company, and the dialog's return value is passed straight back.
            return MainWindow.ShowDialog(datas, type, this.Company);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // If no non-blank client id and token are saved for this company, no query is made and
            // the caller gets an exception asking for them.
            if (Common.CheckAccount(this.Company))
            {
                string trackNumber;

                // The order is looked up by the carrier's bill id kept in PostAccountId; the
                // reply "billid,corpbillid" gives the tracking number and that bill id.
                if (QueryTrackNumber.GetTrackNumber(package.PostAccountId, out trackNumber, this.Company, Common.GetAccount(this.Company)))
                {
                    // Example: a reply "A123,B456" splits into two parts, giving tracking number
                    // A123 and bill id B456 as the fifth argument. Any other count, such as one
                    // part or three, keeps only the first part as the tracking number.
                    string[] s = trackNumber.Split(',');
                    if (s.Length == 2)
                    {
                        return new LogisticsResult2(s[0], null, null, null, s[1], null, null, null);
                    }
                    else
                    {
                        return new LogisticsResult2(s[0], null);
                    }
                }
                else
                {
                    // On failure the out value carries the text that becomes the exception
                    // message.
                    throw new Exception(trackNumber);
                }
            }
            else
            {
                throw new Exception("请先输入客户验证码及验证码后再试！");
            }
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            var list = new List<string>();

            foreach (var package in packageList)
            {
                // Labels are requested by each package's carrier bill id, in the order the
                // packages were given. An empty array still opens the print dialog, with no ids.
                list.Add(package.PostAccountId);
            }

            // ShowDialog returns a nullable bool, so a dialog closed with false or null yields
            // false.
            return new PrintLabels(list.ToArray(), this.Company).ShowDialog() == true;
        }

        /// <summary>
        /// This instance holds only the company value, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
