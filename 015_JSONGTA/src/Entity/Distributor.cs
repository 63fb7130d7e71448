/*
 * Data holder pairing a local numeric id and a user name with the access and refresh tokens it
 * stores.
 */
namespace JSON.GTA.Entity
{
    public class Distributor
    {
        
        public int LocalId { get; set; }
        /// <summary>
        /// 刷新令牌
        /// </summary>
        public string Refresh_token { set; get; }
        /// <summary>
        /// 访问令牌
        /// </summary>
        public string Access_token { get; set; }

        public string DRPUserName { get; set; }
    }
}
