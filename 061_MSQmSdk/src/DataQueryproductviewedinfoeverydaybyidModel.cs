/*
 * Response model whose only own member is a raw string result; error fields come from
 * ErrorMsgBase.
 */
namespace MS.Qm.Sdk
{
    public  class DataQueryproductviewedinfoeverydaybyidModel : ErrorMsgBase
    {
		/// <summary>
		///result
		/// </summary>
		public string result { get; set; }
      	
    }
}
