/*
 * Carries one string result, kept as raw text, on top of the fields inherited from ErrorMsgBase.
 */
namespace MS.Qm.Sdk
{
    public  class DataQueryproductsalesinfoeverydaybyidModel : ErrorMsgBase
    {
		/// <summary>
		///result
		/// </summary>
		public string result { get; set; }

	
    }
}
