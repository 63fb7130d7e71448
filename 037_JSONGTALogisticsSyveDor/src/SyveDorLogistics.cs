/*
 * Connects one carrier company to the host's logistics interfaces, mostly by validating input and
 * then handing work to other code. Order creation and label printing open LogisticsOrdersView and
 * PrintLabelView as modal dialogs. PDF labels and tracking queries call the carrier API directly.
 * The company passed to the constructor selects the API service and the company-specific id and
 * label choices in each method.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.Extensions;
using JSON.GTA.Utilities;
using JSON.LogisticsDock;

namespace JSON.GTA.Logistics.SyveDor
{
    internal class SyveDorLogistics : ILogistics2, ILogistics5
    {

        public SyveDorLogistics(LogisticsCompany company)
        {
            this.Company = company;
        }

        public LogisticsCompany Company { get; private set; }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {

            // Returns false without opening the dialog when no order has both a receiver and a
            // country. Otherwise every order, including those lacking one, goes to the dialog.
            if (datas.Where(d => d.Receiver != null && d.Receiver.Country != null).ToArray().Length == 0) return false;
            return LogisticsOrdersView.ShowDialog(datas, type, this.Company);
        }

        public void Dispose()
        { }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {

            // Jax labels use "PackageCode,TrackingNumber", for example "P1,T1". 海艺 uses
            // PostAccountId, and every other company uses the tracking number.
            List<string> trackNumList = new List<string>();
            if (this.Company == LogisticsCompany.Jax)
            {
                packageList.ToList().ForEach(t => trackNumList.Add(t.PackageCode + "," + t.TrackingNumber));
            }
            else if (this.Company == LogisticsCompany.海艺)
            {
                packageList.ToList().ForEach(t => trackNumList.Add(t.PostAccountId));
            }
            else
            {
                packageList.ToList().ForEach(t => trackNumList.Add(t.TrackingNumber));
            }

            bool? bl = new PrintLabelView(trackNumList.ToArray(), Company).ShowDialog();
            // True only when the dialog returns true; false or null both give false.
            return bl == true ? true : false;

        }

        public byte[] GetPdfLabel(LogisticsPacket package, ShopType type)
        {
            var unit = LogisticsApi.CreateLogisticsService(Company.ToEmun<LogisticsCompanyLDO>(), false);

            // Returns null when the login is invalid, and throws when TrackNumber is blank even
            // for 海艺, which sends PostAccountId instead.
            if (AccountHelper.ValidationLogin(Company))
            {
                List<string> trackNumLst = new List<string>();
                if (string.IsNullOrWhiteSpace(package.TrackNumber))
                {
                    throw new Exception("打印单号不能为空!");
                }
                else
                {
                    PrintParameterLDO printParam = new PrintParameterLDO();

                    // Only SPSR and 海艺 set a label and add an id. For other companies the call
                    // gets a default PrintParameterLDO and an empty id list.
                    switch (Company)
                    {
                        case LogisticsCompany.SPSR:
                            printParam.Label = "SPSR-单号条码";
                            trackNumLst.Add(package.TrackNumber);
                            break;
                        case LogisticsCompany.海艺:
                            printParam.Label = "IML10X10";
                            trackNumLst.Add(package.PostAccountId);
                            break;
                    }
                    return unit.PrintLabelByte(AccountHelper.GetAccountLDO(Company), printParam, trackNumLst, Company.ToEmun<LogisticsCompanyLDO>());
                }
            }
            return null;
        }

        /// <summary>
        /// 查询物流
        /// </summary>
        /// <param name="package"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            LogisticsResult2 result;
            // Queries by PackageCode and returns only the tracking number and shipping way. An
            // invalid login throws instead of returning.
            if (AccountHelper.ValidationLogin(Company))
            {
                //执行查询
                try
                {
                    var logAPI = LogisticsApi.CreateLogisticsService(this.Company.ToEmun<LogisticsCompanyLDO>(), false);
                    // The stored pair is the account Id and SecretKey, as for channels, labels and submits.
                    var result_semit = logAPI.QueryLogisticsInfo(AccountHelper.GetAccountLDO(Company), package.PackageCode);
                    result = new LogisticsResult2(result_semit.TrackNo, result_semit.ShippingWay);
                }
                catch (Exception ex)
                {
                    // API errors are rethrown with their message only.
                    throw new Exception(ex.Message);
                }
            }
            else
            {
                throw new Exception("账号异常");
            }
            return result;
        }
    }
}
