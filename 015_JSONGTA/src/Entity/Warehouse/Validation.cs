/*
 * Custom validation methods referenced by attributes. Each one ignores its value argument and
 * instead reads sibling properties of the object under validation through context.ObjectInstance;
 * the cast throws if that object is of another type.
 */
using System.ComponentModel.DataAnnotations;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Verification;

namespace JSON.GTA.Entity.Warehouse
{
    public static class Validation
    {
        public static ValidationResult ValidationAddressPhoneAndMobile(string value, ValidationContext context)
        {
            var obj = (Address)context.ObjectInstance;
            if (string.IsNullOrWhiteSpace(obj.Phone) && string.IsNullOrWhiteSpace(obj.Mobile))
            {
                return new ValidationResult(RSEntity.MobileAndPhoneBothAlternatives);
            }
            return ValidationResult.Success;
        }

        public static ValidationResult ValidationWarehouseOrderDomesticLogisticsCompany(string value,
            ValidationContext context)
        {
            var obj = (WarehouseOrder)context.ObjectInstance;
            // Fails only when the company id equals -1 and the company text is blank or
            // whitespace. Any other id passes even with no text.
            if (obj.DomesticLogisticsCompanyId == -1 && string.IsNullOrWhiteSpace(obj.DomesticLogisticsCompany))
            {
                return new ValidationResult(RSEntity.WarehouseWarehouseOrderDomesticLogisticsCompanyRequired);
            }
            return ValidationResult.Success;
        }
    }
}
