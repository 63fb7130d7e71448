/*
 * One product line of an AliOrder. Its prices, quantity, image and custom-order flag are fixed at
 * construction, and the other product, logistics, package and declaration fields are set
 * afterwards. It keeps a reference to its order, so OrderID always mirrors that order.
 * GetJsonDeclare writes the declaration fields to JSON and SetDeclare reads them back. Each read
 * of AnalyzeSku runs the SKU JSON string through SkuDeserialize.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 订单中的一个产品（子订单）
    /// </summary>
    public class AliOrderProduct
    {
        /// <summary>
        /// The owning order. Only OrderID reads it, and nothing checks it for null, so the
        /// constructor must receive an actual order.
        /// </summary>
        private readonly AliOrder _order;

        public AliOrderProduct(OnlineShop currentShop, AliOrder order, double productUnitPrice, double totalAmount, int quantity, string productImageUrl, bool isCustomOrderPro = false)
        {
            this.CurrentShop = currentShop;
            this._order = order;
            this.ProductUnitPrice = productUnitPrice;
            this.TotalAmount = totalAmount;
            this.Quantity = quantity;
            this.ProductImageUrl = productImageUrl;
            this.IsCustomOrderPro = isCustomOrderPro;
        }

        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// 本地ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 所属订单的平台订单号
        /// </summary>
        public long OrderID
        {
            get { return this._order.OrderID; }
        }

        public double ProductUnitPrice { get; private set; }

        public double TotalAmount { get; private set; }

        public int Quantity { get; private set; }

        public string ProductImageUrl { get; private set; }

        /// <summary>
        /// 是否为定制订单产品
        /// </summary>
        public bool IsCustomOrderPro { get; private set; }

        public long ProductID { get; set; }

        public long ChildId { get; set; }

        public string ProductName { get; set; }

        public string ProductRelativeImagePath { get; set; }

        public string ProductSnapUrl { get; set; }

        public string ProductUnit { get; set; }

        public int LotNum { get; set; }

        public int FreightCommitDay { get; set; }

        public string DeliveryTime { get; set; }

        public string StoreCode { get; set; }

        public string Remark { get; set; }

        public string IssueStatus { get; set; }

        public double EscrowFeeRate { get; set; }

        public MemberAliLogisticsWay Logistics { get; set; }

        public string SellerOperator { get; set; }

        public SendGoodsOperator SendGoodsOperator { get; set; }

        /// <summary>
        /// SKU属性，JSON：{"skus":[...]}
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 解析后的SKU属性
        /// </summary>
        public SkuEntity[] AnalyzeSku
        {
            // Parses SKU again on every read and returns a new array each time, so code reading it
            // repeatedly should keep one result.
            get { return SkuDeserialize(this.SKU); }
        }

        public long CategoryId { get; set; }

        public double UnitWeight { get; set; }

        public double UnitCost { get; set; }

        public int PackageWidth { get; set; }

        public int PackageLength { get; set; }

        public int PackageHeight { get; set; }

        #region 申报信息

        public string ENDeclareName { get; set; }

        public string CHDeclareName { get; set; }

        public double DeclaredValue { get; set; }

        public double? DeclaredWeight { get; set; }

        public string CustomsCode { get; set; }

        public bool IsBattery { get; set; }

        public bool IsLiquid { get; set; }

        public bool IsPureBattery { get; set; }

        public string InventoryName { get; set; }

        public string InventoryPositions { get; set; }

        /// <summary>
        /// 申报信息的JSON
        /// </summary>
        public string GetJsonDeclare()
        {
            // Writes the ten declaration fields as one JSON object. With default serializer
            // settings the keys are the property names, which are exactly the keys SetDeclare
            // looks for, and a null DeclaredWeight is written as null.
            return JsonConvert.SerializeObject(new
            {
                this.ENDeclareName,
                this.CHDeclareName,
                this.DeclaredValue,
                this.DeclaredWeight,
                this.CustomsCode,
                this.IsBattery,
                this.IsLiquid,
                this.IsPureBattery,
                this.InventoryName,
                this.InventoryPositions
            });
        }

        /// <summary>
        /// 从 GetJsonDeclare 的JSON还原申报信息，JSON中没有的项保持原值
        /// </summary>
        public void SetDeclare(string json)
        {
            // JObject.Parse throws if json is malformed or is not an object, for example an array;
            // no field has been changed at that point.
            JObject declare = JObject.Parse(json);
            JToken token;
            // Keys must match exactly, case included. For example, {"DeclaredValue":5} sets
            // DeclaredValue to 5 and leaves the other nine fields as they were. A JSON null fits
            // the string fields and DeclaredWeight, but the double and bool casts need real
            // values; if one cast fails, the fields assigned before it keep their new values.
            if (declare.TryGetValue("ENDeclareName", out token)) this.ENDeclareName = (string)token;
            if (declare.TryGetValue("CHDeclareName", out token)) this.CHDeclareName = (string)token;
            if (declare.TryGetValue("DeclaredValue", out token)) this.DeclaredValue = (double)token;
            if (declare.TryGetValue("DeclaredWeight", out token)) this.DeclaredWeight = (double?)token;
            if (declare.TryGetValue("CustomsCode", out token)) this.CustomsCode = (string)token;
            if (declare.TryGetValue("IsBattery", out token)) this.IsBattery = (bool)token;
            if (declare.TryGetValue("IsLiquid", out token)) this.IsLiquid = (bool)token;
            if (declare.TryGetValue("IsPureBattery", out token)) this.IsPureBattery = (bool)token;
            if (declare.TryGetValue("InventoryName", out token)) this.InventoryName = (string)token;
            if (declare.TryGetValue("InventoryPositions", out token)) this.InventoryPositions = (string)token;
        }

        #endregion

        /// <summary>
        /// 解析SKU属性JSON（{"skus":[...]}），为空时返回空数组
        /// </summary>
        public static SkuEntity[] SkuDeserialize(string sku)
        {
            // Null, empty or whitespace-only input gives an empty array, never null.
            if (string.IsNullOrWhiteSpace(sku))
            {
                return new SkuEntity[0];
            }
            // Indexing a JObject by a missing key yields null, so text such as {} also gives an
            // empty array, while non-object text such as [] makes JObject.Parse throw.
            JToken skus = JObject.Parse(sku)["skus"];
            return skus == null ? new SkuEntity[0] : skus.ToObject<SkuEntity[]>();
        }
    }
}
