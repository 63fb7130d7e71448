/*
 * Adds one string result, left unparsed, to the error fields inherited from ErrorMsgBase.
 */
namespace MS.Qm.Sdk
{
    public  class DataQueryproductfavoritedinfoeverydaybModel : ErrorMsgBase
    {
		/// <summary>
		///result
		/// </summary>
		public string result { get; set; }

      	
    }
}
