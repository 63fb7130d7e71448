/*
 * Adapts MitaVik to the application's logistics interfaces for one LogisticsCompany given at
 * construction. CreateOrders hands the whole batch to MainWindow's modal dialog and returns its
 * result. Account setup sets MainWindow.Company and opens the Login dialog. ValidationLogin reads
 * the stored account for this company and requires both the id and the password to be present.
 */
using System;
using JSON.GTA.API.Contract;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
namespace JSON.GTA.Logistics.MitaVik
{
    public class MitaVikLogistics : ILogistics2, IDisposable, ILogistics4
    {
        /// <summary>
        /// The company is the key for every account read and save, and it is passed on to
        /// MainWindow for order creation.
        /// </summary>
        public MitaVikLogistics(LogisticsCompany company)
        {
            this.Company = company;
        }

        public LogisticsCompany Company { get; private set; }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // The return value is the dialog's outcome, not a result for each order.
            return MainWindow.ShowDialog(datas, type, Company);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new Exception();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            throw new Exception();
        }
        #region ==============辅助方法==============

        public void Dispose()
        { 

        }


        private string CreateData(JOrder order, string[] strs)
        {
            return "1";
        }
        #endregion
        #region ==============账号设置及验证==============
        /// <summary>
        /// 公开设置账号的方法。
        /// </summary>
        public void SetAccouct(Window owner)
        {
            // Opens the account window owned by the given window; it saves the account under
            // MainWindow.Company.
            MainWindow.Company = this.Company;
            JSON.GTA.Logistics.MitaVik.Login.ShowDialog(owner);
        }
        public bool ValidationLogin()
        {
            var strs = Common.GetAccount(this.Company);
            // Unlike Common.CheckAccount, which only counts entries, this also rejects a stored id
            // or password that is blank or whitespace.
            if (string.IsNullOrWhiteSpace(strs[0]) || string.IsNullOrWhiteSpace(strs[1]))
            {
                return false;
            }
            else { return true; }
        }
        #endregion
        #region  方法
        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, API.Contract.ShopType shopType)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
