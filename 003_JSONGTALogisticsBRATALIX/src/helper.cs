/*
 * Reads the saved client account and asks the user for one when it is missing. Also holds the
 * service endpoints for channels, labels and order creation.
 */
using JSON.GTA.ControlLibrary;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.BRATALIX
{
    public static class Helper
    {
        /// <summary>
        /// Returns the stored pair only when it has exactly two entries and both are non-blank.
        /// Anything else yields null.
        /// </summary>
        public static string[] GetClientAccount()
        {
            string[] datas = LogisticsClientHelper.Read(LogisticsCompany.BRATALIXClient);
            if (datas != null && datas.Length == 2 && !string.IsNullOrWhiteSpace(datas[0]) && !string.IsNullOrWhiteSpace(datas[1]))
            {
                return datas;
            }

            return null;
        }
        /// <summary>
        /// Returns true at once if an account is stored. Otherwise it shows the account window and
        /// returns whether the user confirmed it.
        /// </summary>
        public static bool ValidationLogin()
        {
            var clientAccount = GetClientAccount();
            if (clientAccount != null) return true;

            return InputClientAccount.ShowWindow();
        }

        public static readonly string doApp ="http://api.miletec.net/v1/getChannel" ;
        public static readonly string printTypeUri = "http://api.miletec.net/v1/getLabel";
        //订单创建
        public static readonly string doApi ="http://api.miletec.net/v1/createOrder" ;
    }
}
