/*
 * Maps a LogisticsOrder2 onto a NiumenLogisticsOrderLDO. Receiver fields are copied with double
 * quotes replaced by spaces, products are converted through ToProductListLDO for the same company,
 * and fields with no source are set to empty strings or null. The caller supplies the zone text.
 */
using JSON.GTA.Logistics.SyveDor.Properties;
using JSON.LogisticsDock;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace JSON.GTA.Logistics.SyveDor
{
    public static class LogisticsOrder2ExtensionMethod
    {
        /// <summary>
        /// paostArea is stored unchanged in PostArea; the item type is PostalParcel only for
        /// AmericaSZZBFiveK and General for every other company.
        /// </summary>
        public static NiumenLogisticsOrderLDO ConverterToNiumenLDO(this LogisticsOrder2 order, LogisticsCompany company, string paostArea)
        {
            NiumenItemType itemType = NiumenItemType.General;
            if (company == LogisticsCompany.AmericaSZZBFiveK)
                itemType = NiumenItemType.PostalParcel;

            // The character class covers the CJK ideograph range from 一 to 龥 and is used to reject
            // tracking numbers containing Chinese characters.
            var regex = new Regex("[一-龥]"); //中文汉字
            // Quotes are replaced only in City, Contact, CountryEn, Province, Street1 and Street2,
            // and a null in any of these stays null through ?. as the other fields are copied as
            // they are. Receiver, Country and OldLogistics are dereferenced directly. Number fills
            // both CCNo and Number. An old tracking number is kept only when it is non-blank and
            // has no Chinese character, e.g. "LX123CN" is kept while "LX中" becomes null.
            return new NiumenLogisticsOrderLDO
            {
                CCNo = order.Number,
                CGUnit = string.Empty,
                City = order.Receiver.City?.Replace("\"", " "),
                CMoney = string.Empty,
                Company = string.Empty,
                Contact = order.Receiver.Name?.Replace("\"", " "),
                COrigin = string.Empty,
                CountryCn = order.Receiver.Country.NameCN,
                CountryCode = order.Receiver.Country.Code,
                CountryEn = order.Receiver.Country.NameEN?.Replace("\"", " "),
                DeclaleValue = (decimal)order.DeclareValue,
                DeclaleWeight = (decimal)order.DeclareWeight,
                Email = order.Receiver.Email,
                EmsDefineKind = string.Empty,
                ErrorMessage = string.Empty,
                FDValue = string.Empty,
                FGCRate = string.Empty,
                FGCustom = string.Empty,
                FGoods = string.Empty,
                LogisticsWay = null,
                Mobile = order.Receiver.Mobile,
                NiumenItemType = itemType,
                NiumenLanguage = NiumenLanguage.EN,
                Number = order.Number,
                Pickup = null,
                Postcode = order.Receiver.Postcode,
                PostArea = paostArea,
                ProductList = order.Products.ToList().ToProductListLDO(company),
                Province = order.Receiver.Province?.Replace("\"", " "),
                Quantity = order.Quantity,
                Remark = order.Remark,
                Sender = null,
                Street1 = order.Receiver.Street1?.Replace("\"", " "),
                Street2 = order.Receiver.Street2?.Replace("\"", " "),
                Tel = order.Receiver.Tel,
                TrackingNumber = !string.IsNullOrWhiteSpace(order.OldLogistics.TrackingNumber) && !regex.IsMatch(order.OldLogistics.TrackingNumber) ? order.OldLogistics.TrackingNumber : null
            };
        }
    }
}
