/*
 * Response model that carries one raw string result alongside the error fields inherited from
 * ErrorMsgBase.
 */
namespace MS.Qm.Sdk
{
    public  class DataQueryproductcartinfoeverydaybyidModel : ErrorMsgBase
    {
		/// <summary>
		///result
		/// </summary>
		public string result { get; set; }
        
    }
}
