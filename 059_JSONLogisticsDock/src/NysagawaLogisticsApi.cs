/*
 * Reuses NiumenLogisticsApi unchanged except that ServiceUrl points at its own host, and isEUB is
 * passed straight to the base constructor.
 */
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 正邮效率IPD物流API
    /// </summary>
    class NysagawaLogisticsApi : NiumenLogisticsApi
    {

        public NysagawaLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        protected override string ServiceUrl
        {
            get
            {
                return "http://203.0.113.20/";
            }
        }
    }
}
