/*
 * Rewrites the country code "ALA" to "AL" and returns any other input, including null, unchanged.
 */
namespace JSON.GTA.Logistics.VelmeTor
{
    public class CountryCodeConverter
    {
        public static string ConverterCode(string CountryCode)
        {
            // The comparison is exact and case-sensitive, so "ala" is returned unchanged.
            if (CountryCode == "ALA")
            {
                return "AL";
            }
            else
            {
                return CountryCode;
            }
        }
    }
}
