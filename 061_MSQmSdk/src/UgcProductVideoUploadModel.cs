using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Response model for a product video upload.
    /// </summary>
    public class UgcProductVideoUploadModel : ErrorMsgBase
	{
				/// <summary>
		///结果
		/// </summary>
		public Result result{ get; set; }
	public class Result
	{

		/// <summary>
		///服务器返回值集合（list的json形式）
		/// </summary>
		 public string data{ get; set; }

        public string message { get; set; }

		/// <summary>
		///结果
		/// </summary>
		 public bool success{ get; set; }

	}
	}
}
