/*
 * Bundles a rate, two sending-city codes, a company object and a key into one object; the
 * constructor sets them once and they are read-only afterwards, since each setter is private.
 */
using JSON.GTA.Logistics;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json;
using System.Windows;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.CDEKSystem
{
    public class CDEKBusiness
    {
        /// <summary>
        /// Stores each argument as given, with no null or range checks, so a null company or empty
        /// key is kept unchanged.
        /// </summary>
        public CDEKBusiness(double rate, string sendCityPostCode, string sendCityCode, CDEKBusinessCompany cdekBusinessCompany,string key)
        {
            this.Rate = rate;
            this.SendCityPostCode = sendCityPostCode;
            this.SendCityCode = sendCityCode;
            this.CDEKBusinessCompany = cdekBusinessCompany;
            Key = key;
        }

        public double Rate { get; private set; }

        public string SendCityPostCode { get; private set; }

        public string SendCityCode { get; private set; }

        public CDEKBusinessCompany CDEKBusinessCompany { get; private set; }

        public string Key { get; private set; }
    }
}
