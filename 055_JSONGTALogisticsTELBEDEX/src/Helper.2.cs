using JSON.GTA.API.Contract;
using JSON.GTA.BasicLibrary;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Controls;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Web;
using System.Windows;

namespace JSON.GTA.Logistics.TELBEDEX
{
    internal static partial class Helper
    {
        private static string dir = string.Empty;
        /// <summary>
        /// Static initializers run on first use of Helper; the URI and city table are fetched once
        /// and then shared.
        /// </summary>
        public static readonly string FourPXSeasUri = GetServiceUri();
        /// <summary>
        /// Public mutable field: a reassignment is seen by every caller from then on.
        /// </summary>
        public static Dictionary<string, string> LableRuCityDic = GetLableRuCity();
    }
}
