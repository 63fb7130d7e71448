/*
 * Data objects for printing orders. CaiNiaoPrintOrder holds one order's identifiers and its
 * PrintOrderProduct lines, and at construction flattens those lines into two comma-joined summary
 * strings. CaiNiaoPrintResult pairs an order with a preview path, and leaves its status, message
 * and detail for the caller to fill in afterwards. CaiNiaoPrintSetting is a plain bag of print
 * options with no logic of its own. Except for PrintOrderProduct.TotalQuantity and the result and
 * setting fields, values are fixed once constructed.
 */
using System.Linq;
using JSON.GTA;

namespace JSON.GTA.Entity.CaiNiao
{
    public class CaiNiaoPrintOrder
    {
        /// <summary>
        /// orderProducts must not be null, because the LINQ Select calls below throw on a null
        /// source. An empty array is accepted and yields empty summary strings.
        /// </summary>
        public CaiNiaoPrintOrder(string orderId, string shopIdentity, string shopName, string lpNumber, string packageID, string trackingNumber, PrintOrderProduct[] orderProducts, string orderRemark)
        {
            this.OrderId = orderId;
            this.ShopIdentity = shopIdentity;
            this.ShopName = shopName;
            this.LpNumber = lpNumber;
            this.OrderProducts = orderProducts;
            this.PackageID = packageID;
            this.TrackingNumber = trackingNumber;
            // Each product becomes "ProductID AnalyzeSku Quantity", so products P1/Red/2 and
            // P2/Blue/1 give "P1 Red 2,P2 Blue 1". The string is computed once here, and later
            // changes to the array's contents are not reflected.
            this.ProductAttr = string.Join(",", orderProducts.Select(p => p.ProductID + " " + p.AnalyzeSku + " " + p.Quantity));
            // Each product becomes "Sku(Quantity)", so Sku values S1 and S2 with quantities 2 and
            // 1 give "S1(2),S2(1)".
            this.ProductSku = string.Join(",", orderProducts.Select(p => p.Sku + "(" + p.Quantity + ")"));
            OrderRemark = orderRemark;
        }

        public string OrderId { get; private set; }
        public string ShopName { get; private set; }
        public string ShopIdentity { get; private set; }
        public string LpNumber { get; private set; }
        public string PackageID { get; private set; }
        public string TrackingNumber { get; private set; }
        public string OrderRemark { get; private set; }
        public PrintOrderProduct[] OrderProducts { get; private set; }

        public string ProductAttr { get; private set; }

        public string ProductSku { get; private set; }
    }

    public class PrintOrderProduct
    {
        public PrintOrderProduct(string productID, string imageUrl, string sku, string analyzeSku, int quantity, string unit, string remark, string inventoryPositions, string inventoryName, string productName, string tradeNameCN, string tradeNameEN, double? price, string sendLogistics)
        {
            this.ImageUrl = imageUrl;
            this.Sku = sku;
            this.AnalyzeSku = analyzeSku;
            this.Quantity = quantity;
            this.Unit = unit;
            this.Remark = remark;
            this.ProductID = productID;
            this.InventoryPositions = inventoryPositions;
            this.InventoryName = inventoryName;
            this.ProductName = productName;
            this.TradeNameCN = tradeNameCN;
            this.TradeNameEN = tradeNameEN;
            this.Price = price;
            this.SendLogistics = sendLogistics;
        }

        public string ProductID { get; private set; }
        public string ImageUrl { get; private set; }
        public string Sku { get; private set; }
        public string AnalyzeSku { get; private set; }
        public int Quantity { get; private set; }
        /// <summary>
        /// Unlike every other member here, TotalQuantity is not set by the constructor and stays 0
        /// until a caller assigns it.
        /// </summary>
        public int TotalQuantity { get; set; }
        public string Unit { get; private set; }
        public string Remark { get; private set; }
        public string InventoryPositions { get; private set; }
        public string InventoryName { get; private set; }
        public string ProductName { get; private set; }
        public string TradeNameCN { get; private set; }
        public string TradeNameEN { get; private set; }
        public double? Price { get; private set; }
        public string SendLogistics { get; private set; }
    }
    public class CaiNiaoPrintResult
    {
        /// <summary>
        /// Only the order and preview path are set here. Status keeps its default enum value, and
        /// Msg and Detail stay null until assigned.
        /// </summary>
        public CaiNiaoPrintResult(CaiNiaoPrintOrder order, string path)
        {
            PrintOrder = order;
            PreviewURL = path;
        }
        public CaiNiaoPrintOrder PrintOrder { get; private set; }
        public PrintStatus Status { get; set; }
        public string PreviewURL { get; set; }
        public string Msg { get; set; }
        public string Detail { get; set; }
    }
    public class CaiNiaoPrintSetting
    {
        public string Printer { get; set; }

        public string Priew { get; set; }

        public string PdfPath { get; set; }

        public PdfGenerationType PdfGenerationType { get; set; }

        public bool IsMergeProduct { get; set; }

        public PickingTemplate PickingTemplate { get; set; }

        public bool IsPrintDetail { get; set; }

        public CaiNiaoPrintTempl PrintDetailFormat { get; set; }

        public string TmplContent { get; set; }

        public bool IsPrintImage { get; set; }

        public bool IsPrintOrderRemark { get; set; }

        public bool PrintTrackAndOrderId { get; set; }

        public CaiNiaoPrintMergeBy SelectMergeBy { get; set; }

        public CaiNiaoOrderBy SelectOrderBy { get; set; }
    }
}
