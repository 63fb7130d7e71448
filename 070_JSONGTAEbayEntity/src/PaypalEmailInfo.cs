/*
 * A user-configured PayPal account: its row ID, its email address, and flags for whether it is
 * validated and whether it is the default.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 用户配置的PayPal账号
    /// </summary>
    public class PaypalEmailInfo
    {
        public int SeqID { get; set; }

        public string PaypalEmail { get; set; }

        public bool IsValidation { get; set; }

        public bool IsDefault { get; set; }
    }
}
