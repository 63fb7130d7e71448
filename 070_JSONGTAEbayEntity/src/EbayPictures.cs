/*
 * One row of the local listing-picture table, holding its sequence ID and full URL.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 刊登图片（本地图片表的一行）
    /// </summary>
    public class EbayPictures
    {
        public int SeqID { get; set; }

        public string FullURL { get; set; }
    }
}
