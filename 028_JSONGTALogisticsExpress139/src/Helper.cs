/*
 * Static helpers for the Express139 account: reading the stored credentials, holding the service
 * endpoints, and a login check that runs before orders are submitted.
 */
using System;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;

namespace JSON.GTA.Logistics.Express139
{
    public class Helper
    {
        public static string[] GetAccountPwd()
        {
            return LogisticsClientHelper.Read(LogisticsCompany.Express139);
        }

        /// <summary>
        /// These are fixed service endpoints. Sendtype holds a {0} slot to be filled with a country
        /// name through string.Format.
        /// </summary>
        public static readonly string Uri = "http://openapi.139express.com/CreateWaybill/JSON";
        public static readonly string CountryUri = "http://openapi.139express.com/home/GetCountry?accessTokenKey=YOUR_ACCESS_TOKEN_KEY";
        public static readonly string Sendtype = "http://openapi.139express.com/home/Getksendtypes?accessTokenKey=YOUR_ACCESS_TOKEN_KEY&countryname={0}";

        /// <summary>
        /// Returns true at once when the stored record has exactly two non-blank entries. Otherwise
        /// it opens LoginWindow and returns whether that dialog was accepted.
        /// </summary>
        public static bool ValidationLogin()
        {
            var account = LogisticsClientHelper.Read(LogisticsCompany.Express139);
            if (account != null && account.Length == 2 && !string.IsNullOrWhiteSpace(account[0]) && !string.IsNullOrWhiteSpace(account[1]))
                return true;
            else
                return JSON.GTA.Logistics.Express139.LoginWindow.ShowWindow();
        }
    }
}
