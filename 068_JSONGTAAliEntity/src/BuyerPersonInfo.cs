/*
 * Describes a buyer as seen from one online shop, which is fixed at construction. It holds the
 * login, names, country, email, reputation level, blacklist and message counts, and the buyer's
 * group.
 */
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 买家
    /// </summary>
    public class BuyerPersonInfo
    {
        public BuyerPersonInfo(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        public OnlineShop CurrentShop { get; private set; }

        public string LoginId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// 买家姓名
        /// </summary>
        public string Name
        {
            // Adds a space only when LastName has content. "Ann" and "Lee" give "Ann Lee", and a
            // blank LastName gives just "Ann". A null FirstName with LastName "Lee" gives " Lee".
            get { return string.IsNullOrWhiteSpace(this.LastName) ? this.FirstName : this.FirstName + " " + this.LastName; }
        }

        public string CountryCode { get; set; }

        /// <summary>
        /// 国家英文名
        /// </summary>
        public string Country { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// 买家信誉等级
        /// </summary>
        public string AccountLevel { get; set; }

        public int BlackListCount { get; set; }

        public int MsgCount { get; set; }

        public int MsgReadCount { get; set; }

        /// <summary>
        /// 买家所在分组
        /// </summary>
        public AliBuyerGroup Group { get; set; }
    }
}
