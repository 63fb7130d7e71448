/*
 * Converts order products into OrderProductLDO rows for a given company, scaling the declared
 * value for ESNYF and marking it editable. It also reads and overwrites a text flag in
 * IsUpload.txt under the Logistics folder of AppUtility.ExecPath.
 */
using JSON.GTA.Logistics.SyveDor.Properties;
using JSON.LogisticsDock;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace JSON.GTA.Logistics.SyveDor
{
    public static class ProductExtensionMethod
    {
        /// <summary>
        /// A null list yields an empty collection; otherwise the items are converted in their
        /// original order.
        /// </summary>
        public static ObservableCollection<OrderProductLDO> ToProductListLDO(this List<LogisticsProduct2> list, LogisticsCompany company)
        {
            var listLDO = new ObservableCollection<OrderProductLDO>();
            if (list != null)
            {
                list.ForEach(t =>
                {
                    listLDO.Add(t.ToProductLDO(company));
                });
            }
            return listLDO;
        }
        public static OrderProductLDO ToProductLDO(this LogisticsProduct2 product,LogisticsCompany company)
        {
            try
            {
                OrderProductLDO ldo = new OrderProductLDO();
                // A missing declared value or weight becomes 0.
                ldo.DeclareValue = product.DeclareValue.HasValue ? (decimal)product.DeclareValue.Value : 0M;
                ldo.DeclareWeight = product.DeclareWeight.HasValue ? (decimal)product.DeclareWeight.Value : 0M;
                if(company == LogisticsCompany.ESNYF)
                {
                    // ESNYF values are multiplied by 6, e.g. 2.5 becomes 15.0, and a missing value
                    // stays 0.
                    ldo.DeclareValue = ldo.DeclareValue * 6M;
                    ldo.IsEditDeclareValue = true;
                }
                ldo.Distribution = product.Remark;
                ldo.HSCode = string.Empty;
                ldo.ImageUri = product.ImageUri;
                // Distribution ends up as SkuCode and SkuProperties joined by a pipe, e.g.
                // "A1|Red", and a null part becomes empty text.
                ldo.Distribution = product.SkuCode + "|" + product.SkuProperties;
                ldo.ProductUri = product.Title;
                // ProductUri ends up as the item page address built from SkuCode and then
                // ProductId.
                ldo.ProductUri = String.Format("https://www.aliexpress.com/item/{0}/{1}.html", product.SkuCode, product.ProductId);
                ldo.OrderID = product.OrderId;
                ldo.ProductId = product.ProductId;
                ldo.ProductName = product.Title;
                ldo.Quantity = product.Quantity;
                ldo.Remark = product.Remark;
                ldo.SkuCode = product.SkuCode?.Replace("\"", " ");
                ldo.SkuProperties = product.SkuProperties;
                ldo.TradeNameCn = product.TradeNameCn?.Replace("\"", " ");
                ldo.TradeNameEn = product.TradeNameEn?.Replace("\"", " ");
                ldo.Unit = product.Unit;
                // The price is converted with the current culture's formatting.
                ldo.UnitPrice = product.UnitPrice.ToString();
                return ldo;
            }
            catch(Exception ex)
            {
                // Any failure surfaces as a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        #region 上传已成功,IsUpload的处理
        /// <summary>
        /// Computed once when the type initializes, so a later change to ExecPath has no effect.
        /// </summary>
        public static string path = System.IO.Path.Combine(AppUtility.ExecPath, "Logistics", "IsUpload.txt");
        //得到该值
        public static string GetReadLine()
        {
            try
            {
                // Errors such as a missing file reach the caller unchanged.
                return File.ReadAllText(path);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public static void Writes(string content)
        {
            // Replaces the whole file, creating it if absent; the Logistics folder must already
            // exist.
            File.WriteAllText(path, content);
        }
        #endregion
    }
}
