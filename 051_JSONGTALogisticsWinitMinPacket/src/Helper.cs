/*
 * Static helpers for this logistics module covering the stored account, login gating, the service
 * endpoint, the authorization string and the per-shop seller-ID file. ValidationLogin builds on
 * GetAccount and falls back to LoginWindow.
 */
namespace JSON.GTA.Logistics.WinitMinPacket
{
    #region Using Directives

    using System.Collections.Generic;
    using JSON.GTA.API.Contract;
    using System.Linq;
    using System.IO;
    using JSON.GTA.Ebay.Entity;

    #endregion

    public static class Helper
    {
        /// <summary>
        /// Returns the stored account only when it has exactly three entries and a non-blank first
        /// one. Any other stored value, or none at all, yields null.
        /// </summary>
        public static string[] GetAccount()
        {
            var account = LogisticsClientHelper.Read(LogisticsCompany.Winit_Min_Packet);
            if (account != null && account.Length==3 && !string.IsNullOrWhiteSpace(account[0]))
            {
                return account;
            }
            return null;
        }

        /// <summary>
        /// Computed once when the class is first used. It is the same Logistics/&lt;company&gt;.txt
        /// path that CreateOrder.Save appends to.
        /// </summary>
        public static string FileUri=System.IO.Path.Combine(AppUtility.ExecPath, "Logistics", LogisticsCompany.Winit_Min_Packet.ToString() + ".txt");

        /// <summary>
        /// Returns the first line whose shop name is the current shop's nickname, split on commas,
        /// or null when no line matches.
        /// </summary>
        public static string[] GetSellerId()
        {
            // File.ReadAllLines throws if the file is missing, so the file must exist before this
            // is called; CreateOrder checks File.Exists first.
            var id= File.ReadAllLines(FileUri).Where(n => n.Split(',')[0] == AppContext.CurrentShop.Nickname).FirstOrDefault();
            if (id != null)
            {
                return id.Split(',');
            }
            return null;
        }

        /// <summary>
        /// Chooses the sandbox or production service endpoint based on LogisticsHelper.IsSandBox.
        /// </summary>
        public static string GetUrl()
        {
            if (LogisticsHelper.IsSandBox())
            {
                return "https://openapi.sandbox.winit.com.cn/openapi/service";
            }
            return "https://openapi.winit.com.cn/openapi/service";
        }

        /// <summary>
        /// Builds the value from the first two account entries plus the current DateTime.Now tick
        /// count, so it differs on each call. Requires a stored account: with none, GetAccount
        /// returns null and indexing it throws.
        /// </summary>
        public static string GetAuthorization()
        {
            string[] account = GetAccount();
            return string.Format("Hc-OweDeveloper {0};{1};{2}", account[0], account[1],System.DateTime.Now.Ticks);
        }

        /// <summary>
        /// Returns true at once when an account is stored. Otherwise it opens LoginWindow and
        /// returns whether the user saved one.
        /// </summary>
        public static bool ValidationLogin()
        {
            var account = GetAccount();
            if (account != null)
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Static, so one dictionary is shared by all callers for the life of the process.
        /// </summary>
        public static Dictionary<string, List<MyTypes>> InsureTypeDic = new Dictionary<string, List<MyTypes>>();

    }

}
