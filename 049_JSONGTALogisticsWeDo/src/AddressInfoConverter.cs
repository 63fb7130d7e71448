/*
 * Converts a sender address into the logistics dock address object, copying contact and location
 * fields and leaving fields the sender address lacks as empty strings.
 */
namespace JSON.GTA.Logistics.WeDo
{
    public static class AddressInfoConverter
    {
        public static JSON.LogisticsDock.LogisticsAddressLDO AddressToAddressLDO(this SenderAddress addr)
        {
            // Each call returns a fresh object; a null addr throws on the first property read,
            // because an extension method gets no null check.
            return new JSON.LogisticsDock.LogisticsAddressLDO
            {
                AliIM = string.Empty,
                City = addr.City,
                Company = addr.Company,
                CountryCnName = addr.CountryNameEn,
                CountryCode = addr.CountryCode,
                CountryEnName = addr.CountryNameEn,
                County = string.Empty,
                Email = addr.Email,
                Mobile = addr.Mobile,
                Name = addr.Name,
                Postcode = addr.PostCode,
                Province = addr.Province2,
                Street = addr.Address,
                Tel = addr.Phone
            };
        }

    }
}
