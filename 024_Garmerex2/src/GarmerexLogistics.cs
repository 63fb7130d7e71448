/*
 * Connects one logistics company to the host's ILogistics2 and ILogistics4 contracts. The
 * constructor loads that company's saved credentials into Account. The query, label and order
 * operations pass Company, Account.Id and Account.SecretKey to a request object, or pass this
 * client to a dialog. IsVerifyAccount falls back to the account dialog when the stored credentials
 * fail validation, so querying and label building can prompt the user before any network call.
 */
using JSON.GTA.Logistics.Garmerex2;
using JSON.GTA.Logistics;
using JSON.GTA.API.Contract;
using JSON.GTA;
using System;
using System.Collections.ObjectModel;

using System.Windows;namespace JSON.GTA.Logistics.Garmerex2
{
    public class GarmerexLogistics : ILogistics2, IDisposable, ILogistics4
    {
        /// <summary>
        /// Account.Read fills the account from local storage. If nothing usable is stored, it
        /// resets to Id 0 and an empty key, which later makes IsVerifyAccount open the dialog.
        /// </summary>
        public GarmerexLogistics(LogisticsCompany company, bool isISP)
        {
            this.Company = company;
            this.IsISP = isISP;
            Account = new ClientAccount();
            Account.Read(company);
        }

        public LogisticsCompany Company { get; private set; }

        public bool IsISP { get; private set; }

        public ClientAccount Account { get; private set; }

        /// <summary>
        /// Returns true at once when Id is positive and the key is non-blank. Otherwise it shows
        /// the account dialog, which on success saves the entered credentials and re-reads them
        /// into this Account.
        /// </summary>
        public bool IsVerifyAccount()
        {
            if (Account.IsValid()) return true;
            if (ClientAccountDialog.ShowDialog(this))
            {
                return true;
            }
            return false;
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return SubmitOrderDialog.ShowDialog(datas, type, this);
        }

        public void Dispose()
        {
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            return GetLabelDialog.ShowDialog(packageList, this);
        }

        /// <summary>
        /// An invalid account whose dialog is cancelled ends in UnlicensedException instead of a
        /// result object.
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            if (this.IsVerifyAccount())
            {
                return new GarmerexRequestQueryOrder(package.PackageCode).Request(this.Company, this.Account.Id, this.Account.SecretKey);
            }
            throw new UnlicensedException("无效的授权账号");
        }

        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, ShopType shopType)
        {
            // Builds the carrier order from the shop order, then overrides cEmsKind with the
            // order's third-party channel code before submitting it with the loaded credentials.
            GarmerexOrder request = new GarmerexOrder(order, this.Company, this.IsISP);
            request.cEmsKind = order.ThirdChannel.ChannelCode;
            return new GarmerexRequestOrder(request).SmtOnlineRequest(this.Company, this.Account.Id, this.Account.SecretKey, order);

        }

        public void SetAccouct(Window owner)
        {
            // The owner window is not used and the dialog result is discarded; on success the
            // dialog has already reloaded Account.
            ClientAccountDialog.ShowDialog(this);
        }

        public bool ValidationLogin()
        {
            return this.IsVerifyAccount();
        }
    }
}
