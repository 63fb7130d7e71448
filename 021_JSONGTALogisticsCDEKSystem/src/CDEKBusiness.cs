using JSON.GTA.Logistics;
using JSON.GTA.Logistics.GLONASS;
using JSON.GTA.Logistics.ISystem;
using JSON.GTA.Model.Config;
using JSON.GTA.Model.Entities;
using JSON.GTA.Logistics.GLONASSSystem;
using Newtonsoft.Json.Linq;
using JSON.GTA.Model.Entities.Report;
using JSON.GTA.Model.Entities.DataStream;
using System.Runtime.Serialization.Json;
using JSON.GTA.Device.Contract;
using System.Windows;
using Newtonsoft.Json;
using CDEK;
using JSON.GTA.API.Model.Order;

namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// Immutable settings holder: every value is fixed by the constructor, and the private setters
    /// leave no way to change one later, so a change of rate, codes, company or key needs a new
    /// instance.
    /// </summary>
    public class CDEKBusiness
    {
        /// <summary>
        /// Arguments are stored as given, with no null, empty or range check.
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
