namespace MS.Qm.Sdk
{
    /// <summary>
    /// Receipt address lookup. result is null when the key is absent.
    /// </summary>
    public  class TradeRedefiningFindorderreceiptinfoModel : ErrorMsgBase
    {
        
		/// <summary>
		///result
		/// </summary>
		public Result result { get; set; }

		/// <summary>
		/// All fields are strings and are left null when their keys are missing.
		/// </summary>
		public class Result
		{
            
			/// <summary>
			///fax_area
			/// </summary>
			public string fax_area { get; set; }
			/// <summary>
			///oaid
			/// </summary>
			public string oaid { get; set; }
			/// <summary>
			///zip
			/// </summary>
			public string zip { get; set; }
			/// <summary>
			///fax_country
			/// </summary>
			public string fax_country { get; set; }
			/// <summary>
			///address2
			/// </summary>
			public string address2 { get; set; }
			/// <summary>
			///country
			/// </summary>
			public string country { get; set; }
			/// <summary>
			///city
			/// </summary>
			public string city { get; set; }
			/// <summary>
			///detail_address
			/// </summary>
			public string detail_address { get; set; }
			/// <summary>
			///fax_number
			/// </summary>
			public string fax_number { get; set; }
			/// <summary>
			///phone_number
			/// </summary>
			public string phone_number { get; set; }
			/// <summary>
			///address
			/// </summary>
			public string address { get; set; }
			/// <summary>
			///province
			/// </summary>
			public string province { get; set; }
			/// <summary>
			///phone_area
			/// </summary>
			public string phone_area { get; set; }
			/// <summary>
			///phone_country
			/// </summary>
			public string phone_country { get; set; }
			/// <summary>
			///contact_person
			/// </summary>
			public string contact_person { get; set; }
			/// <summary>
			///mobile_no
			/// </summary>
			public string mobile_no { get; set; }
			/// <summary>
			///country_name
			/// </summary>
			public string country_name { get; set; }
			/// <summary>
			///cpf_no
			/// </summary>
			public string cpf_no { get; set; }




        }
    }
}
