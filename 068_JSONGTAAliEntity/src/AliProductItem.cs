/*
 * A flat summary record for one product in a product list. It combines the local record id with
 * the platform product id, price range, stock, shipping, packaging, state, diagnosis and daily
 * business data. It holds no logic, and every member is a settable property filled by whatever
 * loads the list. ProductId and OnlineState are nullable so that a product not yet on the platform
 * can be represented without platform values.
 */
using System;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品列表中的一项（本地产品的概要信息）
    /// </summary>
    public class AliProductItem
    {
        /// <summary>
        /// 本地ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 平台产品ID，未发布时为空
        /// </summary>
        public long? ProductId { get; set; }

        public string Subject { get; set; }

        public SortReadOnlyCollection<long> GroupIds { get; set; }

        /// <summary>
        /// Images holds every picture as objects, while Image carries the main picture's address as
        /// a plain string; nothing here keeps the two in step.
        /// </summary>
        public AliProductImage[] Images { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public string Image { get; set; }

        public long CategoryId { get; set; }

        public string SkuCode { get; set; }

        public long IpmSkuStock { get; set; }

        /// <summary>
        /// MaxPrice and MinPrice are set independently; nothing here checks that MinPrice is at
        /// most MaxPrice.
        /// </summary>
        public double MaxPrice { get; set; }

        public double MinPrice { get; set; }

        public long FreightTemplateId { get; set; }

        public bool IsBulk { get; set; }

        public int BulkDiscount { get; set; }

        public int DeliveryTime { get; set; }

        public int WsValidNum { get; set; }

        public double GrossWeight { get; set; }

        public int UnitID { get; set; }

        /// <summary>
        /// 每包件数
        /// </summary>
        public uint Lots { get; set; }

        public bool IsTaobao { get; set; }

        public string Brand { get; set; }

        public string Model { get; set; }

        public string DRPId { get; set; }

        /// <summary>
        /// LocalState is always present as a non-nullable value, while OnlineState below can be
        /// null, so a product with no platform state still has a local state.
        /// </summary>
        public LocalState LocalState { get; set; }

        public ProductOnlineState? OnlineState { get; set; }

        public string ErrorMessage { get; set; }

        public string OfflineReason { get; set; }

        /// <summary>
        /// The platform timestamps are nullable, while UpdateTime is not and reads
        /// DateTime.MinValue until it is set.
        /// </summary>
        public DateTime? WsOfflineDate { get; set; }

        public DateTime? GmtCreate { get; set; }

        public DateTime? GmtModified { get; set; }

        public DateTime UpdateTime { get; set; }

        public AliProductSource[] SourceList { get; set; }

        public AliDiagnosis Diagnosis { get; set; }

        public MarkCollection Marks { get; set; }

        /// <summary>
        /// 每日经营数据
        /// </summary>
        public AliProEverydayBusinessInfo[] ProductBusinessInfo { get; set; }
    }
}
