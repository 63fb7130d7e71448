/*
 * Returns the upper-case hex MD5 hash of a string, using the ASP.NET forms-authentication helper.
 */
using System.Web.Security;

namespace JSON.LogisticsDock
{
    public static class Helper
    {
        public static string GetMd5(string param)
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(param, "md5");
        }
    }
}
