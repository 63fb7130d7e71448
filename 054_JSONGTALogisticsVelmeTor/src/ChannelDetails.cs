/*
 * Mutable data holder for one channel's details; every field is a plain string with no validation,
 * parsing or defaults.
 */
namespace JSON.GTA.Logistics.VelmeTor
{

    internal class ChannelDetails
    {
        public string Channel
        {
            get;
            set;
        }
        public string SendTime
        {
            get;
            set;
        }
        /// <summary>
        /// Amt, Rebate and Weight are strings rather than numbers, so empty, null or non-numeric
        /// text is stored as given.
        /// </summary>
        public string Amt
        {
            get;
            set;
        }
        public string CcyCode
        {
            get;
            set;
        }
        public string Rebate
        {
            get;
            set;
        }

        public string Note
        {
            get;
            set;
        }
        public string Weight
        {
            get;
            set;
        }
        public string Formula
        {
            get;
            set;
        }


    }
}
