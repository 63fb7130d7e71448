/*
 * Response model holding a single unparsed string result plus the error fields from ErrorMsgBase.
 */
namespace MS.Qm.Sdk
{
    public  class DataQueryproductposedinfoeverydaybyidModel : ErrorMsgBase
    {
		/// <summary>
		///result
		/// </summary>
		public string result { get; set; }

	
    }
}
