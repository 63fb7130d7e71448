/*
 * Adds a single string result, not split into typed fields, to everything ErrorMsgBase provides.
 */
namespace MS.Qm.Sdk
{
    public  class DataRedeQueryproductbusinessinfModel : ErrorMsgBase
    {
		/// <summary>
		///result
		/// </summary>
		public string result { get; set; }

      	
    }
}
