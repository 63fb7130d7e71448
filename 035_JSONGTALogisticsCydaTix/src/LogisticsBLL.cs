/*
 * Talks to a remote logistics service by posting hand-built JSON bodies with WebClient and reading
 * JSON replies with Json.NET. It can list shipping channels, get or reuse a tracking number and
 * upload an order, look up a record, and fetch print templates and labels. Every body carries the
 * id from datas[0], a timestamp and an MD5 signature of the id, the timestamp and datas[1], built
 * by the private Get...JosnStr/Get...Data helpers. Each public method sends one of these bodies
 * and branches on the reply's ReturnValue. Failures go either into an exception or into the
 * order's ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSON.GTA.Logistics;

namespace JSON.GTA.Logistics.CydaTix
{
	public class LogisticsBLL
	{
		/// <summary>
		/// Single shared instance handed out by CreateCurrent; the class keeps no other state, so
		/// all callers use the same object.
		/// </summary>
		private static LogisticsBLL _currentLogistics;

		/// <summary>
		/// Creates the instance on the first call and returns that same instance afterwards.
		/// </summary>
		public static LogisticsBLL CreateCurrent()
		{
			if (_currentLogistics == null)
			{
				_currentLogistics = new LogisticsBLL();
			}

			return _currentLogistics;
		}

		/// <summary>
		/// Returns the oName of each channel whose cName is present and doesn't start with 'A'. A
		/// transport failure becomes NotFoundServiceException, and a ReturnValue of zero or less
		/// becomes UnlicensedException with a message saying the user id or key is wrong.
		/// </summary>
		public string[] GetLogisticsWays(string appUrl, string[] datas)
		{
			using (var webHelper = new WebClient())
			{
				long timestamp = Helper.ToTimestamp();
				string jsonStr = GetLogisticsWayJosnStr(timestamp, datas);
				string responseStr = null;

				try
				{
					// UploadData sends the UTF-8 bytes as a POST body; any exception it throws is
					// replaced, so callers see only NotFoundServiceException.
					responseStr = Encoding.UTF8.GetString(webHelper.UploadData(appUrl,
						Encoding.UTF8.GetBytes(jsonStr)));
				}
				catch
				{
					throw new NotFoundServiceException();
				}

				if (responseStr != null)
				{
					var responseInfo = JObject.Parse(responseStr);
					var returnValue = responseInfo["ReturnValue"].Value<int>();
					if (returnValue > 0)
					{
						JArray jarr = responseInfo["List"].Value<JArray>();

						List<string> logistics = new List<string>();
						foreach (JToken childrenToken in jarr)
						{
							var cName = childrenToken["cName"].Value<string>();
							// Entries with a null cName, or a cName whose first letter is 'A', are
							// left out; GetLogisticsWaysForEUB reads the same reply without the
							// 'A' rule.
							if (cName != null && cName[0] != 'A')
							{
								string oName = childrenToken["oName"].Value<string>();

								logistics.Add(oName);
							}
						}

						return logistics.ToArray();
					}

					throw new UnlicensedException("用户Id或授权密钥不正确!");
				}
			}
			return null;
		}

		private string GetLogisticsWayJosnStr(long timestamp, string[] datas)
		{
			// The signature hashes datas[0], the timestamp and datas[1] joined as text: datas
			// {"123","k"} with timestamp 42 hashes "12342k". The same recipe appears in every
			// builder below, so the body's icID and TimeStamp must match what was hashed.
			string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
			StringBuilder str = new StringBuilder();

			//request requstName
			str.Append("{\"RequestName\":\"EmsKindList\",");
			// icID is written unquoted, so datas[0] must be numeric text for the body to be valid
			// JSON.
			str.Append("\"icID\":" + datas[0] + ",");
			str.Append("\"TimeStamp\":" + timestamp + ",");
			str.Append("\"MD5\":\"" + md5 + "\"}");
			return str.ToString();
		}
        /// <summary>
        /// Ships one order in up to two requests and reports the outcome through the return value
        /// and order.ErrorMessage rather than through exceptions. A supplied TrackingNumber is used
        /// as the number directly; otherwise a DoGetNo request asks the service for one. That
        /// number then goes into a PreInputSet upload, and on success order.Source.NewLogistics and
        /// order.IsSubmitted are set.
        /// </summary>
        public bool SubmitOrder(Order order, string appUrl, string[] datas)
        {
            var timestamp = Helper.ToTimestamp();
            string attributionNo = null ;
            // Matches any character in the CJK Unified Ideographs range U+4E00 to U+9FA5; a
            // supplied tracking number containing one is rejected before any request is made.
            Regex reg = new Regex("[\u4e00-\u9fa5]");


            // Stays true when no tracking number is supplied, which is the case that needs a
            // number from the service.
            var isvirtual = true;



            if (!string.IsNullOrWhiteSpace(order.TrackingNumber))
            {
                if (reg.IsMatch(order.TrackingNumber))
                {
                    order.ErrorMessage = "运单号不能含有汉字";
                    return false;
                }

                isvirtual = false;
                attributionNo = order.TrackingNumber;
            }

            if (isvirtual)
            {
                using (WebClient client = new WebClient())
                {
                    var noRequestDatas = GetNoRequestDatas(datas, timestamp, order.EMSKIND);
                    try
                    {
                        var jobject = JObject.Parse(Encoding.UTF8.GetString(client.UploadData(appUrl,
                            Encoding.UTF8.GetBytes(noRequestDatas))));

                        var returnValue = jobject["ReturnValue"].Value<int>();
                        // ReturnValue 1 yields the number in cNo, 0 means no number could be
                        // issued for this channel, and any other code is turned into text by
                        // Helper.GetErrorMessage.
                        if (returnValue == 1)
                            attributionNo = jobject["cNo"].Value<string>();
                        else if (returnValue == 0)
                        {
                            order.ErrorMessage = String.Format("获取转单号失败，有可能该渠道没有资源或未定义，请联系{0}客户！",
                                Helper.LogisticsName);
                            return false;
                        }
                        else
                        {
                            order.ErrorMessage = Helper.GetErrorMessage(returnValue.ToString());
                            return false;
                        }
                    }
                    catch
                    {
                        // Network failures and unparsable replies both end here, so either one is
                        // reported as a connection problem.
                        order.ErrorMessage = String.Format("服务器链接异常，请稍后再试或者联系{0}客户！", Helper.LogisticsName);
                        return false;
                    }
                }
            }

            // Covers a supplied number and a service-issued one alike: an empty cNo that came with
            // ReturnValue 1 also stops here.
            if (string.IsNullOrWhiteSpace(attributionNo))
            {
                order.ErrorMessage = String.Format("获取转单号失败，有可能该渠道没有资源或未定义，请联系{0}客户！", Helper.LogisticsName);
                SerializeHelper.Serialize(order, SerializeType.ToJson);
                return false;
            }

            // A new timestamp is taken so the second request is signed with its own time rather
            // than the one used for DoGetNo.
            timestamp = Helper.ToTimestamp();
            var reqeustDatas = GetRequestData(order, timestamp, datas, attributionNo);

            try
            {
                using (WebClient client = new WebClient())
                {
                    // Unlike the other requests, this body is URL-encoded before its UTF-8 bytes
                    // are sent.
                    var jobject = JObject.Parse(Encoding.UTF8.GetString(client.UploadData(appUrl,
                        Encoding.UTF8.GetBytes(HttpUtility.UrlEncode(reqeustDatas)))));

                    var returnValue = jobject["ReturnValue"].Value<int>();
                    if (returnValue == 1)
                    {
                        // OK decides the outcome for every ErrList entry: when it is positive each
                        // entry records a result, otherwise the first entry's cMess becomes the
                        // error.
                        var ok = jobject["OK"].Value<int>();



                        if (returnValue > 0)
                        {
                            var jarr = jobject["ErrList"].Value<JArray>();

                            // With an empty ErrList the loop does nothing and the method returns
                            // true without setting IsSubmitted or NewLogistics.
                            foreach (JToken token in jarr)
                            {
                                var thisAttributionNo = token["cNo"].Value<string>();

                                if (ok > 0)
                                {
                                    // Price sums DeclarePrice once per product line while weight
                                    // multiplies by quantity: two lines each with quantity 3,
                                    // weight 0.5 and price 10 give totalPrice 20 and totalWeight
                                    // 3.
                                    double totalPrice = 0;
                                    double totalWeight = 0;
                                    foreach (var orderProduct in order.ContainProducts)
                                    {
                                        totalPrice += orderProduct.DeclarePrice;
                                        totalWeight += orderProduct.DeclareWeight * orderProduct.DeclareQuantity;
                                    }
                                    // When the entry carries no cNo, the result is stored without
                                    // a number and without the order's TrackingNumber.
                                    if(!string.IsNullOrWhiteSpace(thisAttributionNo))
                                        order.Source.NewLogistics = new LogisticsResult2(thisAttributionNo, order.EMSKIND, totalPrice, totalWeight, order.TrackingNumber, order.EMSKIND);
	                                else
		                                order.Source.NewLogistics = new LogisticsResult2(null, order.EMSKIND, totalPrice, totalWeight, null, order.EMSKIND);
                                    order.IsSubmitted = true;
                                }
                                else
                                {
                                    order.ErrorMessage = token["cMess"].Value<string>();
                                    return false;
                                }
                            }

                            return true;
                        }
                    }
                    else
                    {
                        order.ErrorMessage = Helper.GetErrorMessage(returnValue.ToString());
                        return false;
                    }
                }
            }
            catch
            {
                order.ErrorMessage = String.Format("服务器链接异常，请稍后再试或者联系{0}客户！", Helper.LogisticsName);
                return false;
            }
            return false;
        }

		/// <summary>
		/// Builds the DoGetNo body that asks for a number on the channel named by cEmsKind; iType
		/// is always 1 here.
		/// </summary>
		private string GetNoRequestDatas(string[] datas, long timestamp, string cEmsKind)
		{
			StringBuilder str = new StringBuilder();
			string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
			str.Append("{\"RequestName\":\"DoGetNo\",");
			str.Append("\"icID\":" + datas[0] + ",");
			str.Append("\"TimeStamp\":" + timestamp + ",");
			str.Append("\"MD5\":\"" + md5 + "\",");
			str.Append("\"cEmsKind\":\"" + JsonText(cEmsKind) + "\",");
			str.Append("\"iType\":1}");

			return str.ToString();
		}

		/// <summary>
		/// Builds the PreInputSet body for one record. It holds the receiver details, a GoodsList
		/// with one entry per product, the summed weight, an optional insured value, a transfer
		/// note and a memo, with cNo as the record number. String values pass through JsonText so
		/// quotes and control characters are escaped.
		/// </summary>
		private string GetRequestData(Order order, long timestamp, string[] datas, string cNo)
		{
			StringBuilder str = new StringBuilder();
			string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);

			//request requstName             
			str.Append("{\"RequestName\":\"PreInputSet\",");
			str.Append("\"icID\":" + datas[0] + ",");
			str.Append("\"TimeStamp\":" + timestamp + ",");
			str.Append("\"MD5\":\"" + md5 + "\",");
			//RecList Information
			str.Append("\"RecList\":[{");
			str.Append("\"iID\":0,");
			// The ItemType, NLanguage and NpayWay names are written unquoted, so each Name must be
			// numeric text.
			str.Append("\"nItemType\":" + order.ItemType.Name + ",");
			str.Append("\"nLanguage\":" + order.NLanguage.Name + ",");
			str.Append("\"cEmsKind\":\"" + JsonText(order.EMSKIND) + "\",");
			// cDes takes the Chinese country name, with one long-form country name shortened
			// before sending.
			str.Append("\"cDes\":\"" + JsonText(order.Rcountry.NameCN.Replace("俄罗斯联邦", "俄罗斯")) + "\",");
			str.Append("\"nPayWay\":" + order.NpayWay.Name + ",");
			str.Append("\"cNum\":\"" + JsonText(cNo) + "\",");
			str.Append("\"cRNo\":\"" + JsonText(order.NUM) + "\",");
			str.Append("\"cRIDCard\":\"" + JsonText(order.CridCard) + "\",");
			str.Append("\"cBy3\":\"" + JsonText(order.TaxNo) + "\",");
			str.Append("\"cReceiver\":\"" + JsonText(order.Receiver) + "\",");
			str.Append("\"cRUnit\":\"\",");
			// Double quotes in the address are turned into spaces before escaping, so the joined
			// street text carries none.
			str.Append("\"cRAddr\":\"" + JsonText(GetStreet(order).Replace('"', ' ')) + "\",");
			str.Append("\"cRCity\":\"" + JsonText(order.RCity) + "\",");
			str.Append("\"cRPostcode\":\"" + JsonText(order.RPostCode) + "\",");
			str.Append("\"cRProvince\":\"" + JsonText(order.RProvince) + "\",");
			str.Append("\"cRCountry\":\"" + JsonText(order.Rcountry.NameEN) + "\",");
			str.Append("\"cRPhone\":\"" + JsonText(order.RPhone) + "\",");
			str.Append("\"cREMail\":\"" + JsonText(order.REmail) + "\",");
			str.Append("\"cRSms\":\"\",");
			//GoodsList Information
			str.Append("\"GoodsList\":[");
			// Weight accumulates as per-unit weight times quantity: 0.25 at quantity 4 adds 1.
			double goodsWeight = 0;
			List<string> transNotes = new List<string>(); 
			foreach (OrderProduct ct in order.ContainProducts)
			{
				goodsWeight += ct.DeclareWeight * ct.DeclareQuantity;
				str.Append("{\"cxGoods\":\"" + JsonText(ct.DeclareNameCn) + "\",");
				str.Append("\"cxGoodsA\":\"" + JsonText(ct.DeclareNameEn) + "\",");
				str.Append("\"cxGCodeB\":\"" + JsonText(ct.SkuCode) + "\",");
				str.Append("\"cxGoodsUrl\":\"" + JsonText(ct.ProductUrl) + "\",");
                str.Append("\"ixQuantity\":" + ct.DeclareQuantity + ",");

                // cxGCodeA is sent only for products that have an HS code; the price field is
                // written in both branches.
                if (!string.IsNullOrWhiteSpace(ct.HsCode))
                {
                    str.Append("\"fxPrice\":" + ct.DeclarePrice + ",");
	                // HsCode is written as an escaped JSON string.
	                str.Append("\"cxGCodeA\":\"" + JsonText(ct.HsCode) + "\"");
                }
                else
                {
                    str.Append("\"fxPrice\":" + ct.DeclarePrice ?? "");
                }

	            // Each product adds "SKU:quantity" to the transfer note, for example "A1:2".
	            transNotes.Add(String.Format("{0}:{1}",ct.SkuCode,ct.DeclareQuantity));
                str.Append("},");
			}
			// Drops the comma left after the last goods entry before the array is closed.
			str.Remove(str.Length - 1, 1);
			str.Append("],");
            //GoodsList Information End
            str.Append("\"fWeight\":" + goodsWeight.ToString("0.###") + ",");
            // fIValue and faSafe are sent only when an insured value is set; faSafe is 2% of it,
            // so 150 gives 3.
            if (order.FIValue != null)
            {
                str.Append("\"fIValue\":" + order.FIValue.Value.ToString("0.###") + ",");
                str.Append("\"faSafe\":" + (order.FIValue.Value * new decimal(0.02)).ToString("0.###") + ",");
            }
            // The notes are joined with commas and wrapped in braces inside one string, for
            // example "{A1:2,B7:1}".
            str.Append("\"cTransNote\":\"{" + JsonText(string.Join(",",transNotes)) + "}\",");
      
            str.Append("\"cMemo\":\"" + JsonText(order.Memo) + "\",");

            // cBy1 carries the same fixed tag text on every record.
            str.Append("\"cBy1\":\"全球交易助手\"");
			str.Append("}]}");

			return str.ToString();
		}


        /// <summary>
        /// Joins the non-blank street lines with '/': "Main St" and "Unit 5" give "Main St/Unit 5",
        /// a blank second line gives just "Main St", and two blanks give an empty string.
        /// </summary>
        private string GetStreet(Order order)
        {
            string[] streets = new[] { order.Street1, order.Street2 };
            var addr = String.Join("/", streets.Where(str => !String.IsNullOrWhiteSpace(str)));
            return addr;
        }

        /// <summary>
        /// Returns the JSON-escaped contents of a string without its surrounding quotes, ready to
        /// embed between literal quotes in the hand-built bodies. For a"b, JsonConvert.ToString
        /// gives a\"b wrapped in quotes, and trimming the first and last characters leaves a\"b.
        /// Null becomes an empty string.
        /// </summary>
        private static string JsonText(string value)
        {
            if (value == null)
                return string.Empty;
            string quoted = JsonConvert.ToString(value);
            return quoted.Substring(1, quoted.Length - 2);
        }

		/// <summary>
		/// Fetches print templates with a plain GET of appUrl and maps each RecList iID to its
		/// cName. A ReturnValue other than "1" throws with the whole reply as the message, and a
		/// repeated iID makes Dictionary.Add throw.
		/// </summary>
		public Dictionary<string, string> GetPrintTypes(string appUrl)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			string ret = null;
			using (StreamReader sr = new StreamReader(WebRequest.Create(appUrl).GetResponse().GetResponseStream(),
				Encoding.UTF8))
			{
				ret = sr.ReadToEnd();
				var obj = JObject.Parse(ret);
				var str1 = obj["ReturnValue"].Value<string>();
				if (str1 == "1")
				{
	                var jarr = obj["RecList"].Value<JArray>();

	                foreach (var token in jarr)
	                {
	                    var item = (JObject)token;
	                    dict.Add(item["iID"].Value<string>(), item["cName"].Value<string>());
	                }

				}
				else
				{
	                throw new Exception(ret);
	            }
			}
			return dict;
		}

		/// <summary>
		/// Requests labels for the given tracking numbers, using the account from
		/// Helper.GetClientAccount. A PDF reply is saved where the user chooses and then opened.
		/// Any other reply is read as JSON and thrown as "ReturnValue:cMess".
		/// </summary>
		public void Print(List<string> trackLists, string printValue, string appUrl)
		{
			string[] clientAccounts = Helper.GetClientAccount();
			long timestamp = Helper.ToTimestamp();
			string jsonStr = GetPrintJosnStr(timestamp, clientAccounts, trackLists, printValue);
			using (WebClient webHelper = new WebClient())
			{
				webHelper.Headers.Add("Content-Type", "application/x-www-form-urlencoded;charset=utf-8");
				var printContent = webHelper.UploadData(appUrl, "POST", Encoding.UTF8.GetBytes(jsonStr));

				// Only this exact first Content-Type value is treated as a PDF; any other reply is
				// parsed as a JSON error.
				if (webHelper.ResponseHeaders.GetValues("Content-Type")[0] == "application/pdf;charset=utf-8")
				{
					// The default file name is the current time as yyyyMMddhhmmss, where hh is the
					// 12-hour clock.
					var sd = new SaveFileDialog
					{
						DefaultExt = "*.pdf",
						Filter = "txt files(*.pdf)|*.pdf",
						RestoreDirectory = true,
						FileName = DateTime.Now.ToString("yyyyMMddhhmmss"),
					};
					var flag = sd.ShowDialog();
					// ShowDialog returns a nullable bool; only true means the user picked a file,
					// and cancelling saves nothing and raises no error.
					if (flag == true)
					{
						var path = sd.FileName;

						using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
						{
							fs.Write(printContent, 0, printContent.Length);
						}

						Helper.Open(path);
					}
				}
				else
				{
					var responeStr = Encoding.UTF8.GetString(printContent);
					var bt = JObject.Parse(responeStr);

					throw new Exception(bt["ReturnValue"].Value<string>() + ":" + bt["cMess"].Value<string>());
				}
			}
		}

		/// <summary>
		/// Builds the sGetLabel body: iTable and iNoType are fixed at 1, cModelName is the template
		/// name and aNo lists the tracking numbers.
		/// </summary>
		private string GetPrintJosnStr(long timestamp, string[] datas, List<string> trackLists, string printValue)
		{
			string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
			StringBuilder str = new StringBuilder();
			str.Append("{\"RequestName\":\"sGetLabel\",");
			str.Append("\"icID\":" + datas[0] + ",");
			str.Append("\"TimeStamp\":" + timestamp + ",");
			str.Append("\"MD5\":\"" + md5 + "\",");
			str.Append("\"iTable\":1,");
			str.Append("\"iNoType\":1,");
			string str1 = HttpUtility.UrlEncodeUnicode(printValue).Replace("%", "\\");
			str.Append("\"cModelName\":\"" + str1 + "\",");
			str.Append("\"aNo\":[");
			foreach (string value in trackLists)
			{
				str.Append("\"" + JsonText(value) + "\",");
			}
			// Removes the comma after the last tracking number before closing the array.
			str.Remove(str.Length - 1, 1);
			str.Append("]}");

			return str.ToString();
		}

		/// <summary>
		/// Looks up a record by number through a RecList request and returns a result holding the
		/// cNo of the first record listed. Transport failures become NotFoundServiceException, and
		/// a ReturnValue of zero or less becomes an exception with the Helper.GetErrorMessage text.
		/// </summary>
		public LogisticsResult2 QueryLogisticsInfo(string trackNumber, string appUrl, string[] data)
		{
			using (WebClient webHelper = new WebClient())
			{
				long timestamp = Helper.ToTimestamp();
				string jsonString = GetQueryJosnStr(timestamp, data, trackNumber);

				string responseStr = null;

				try
				{
					responseStr = Encoding.UTF8.GetString(webHelper.UploadData(appUrl,
						Encoding.UTF8.GetBytes(jsonString)));
				}
				catch
				{
					throw new NotFoundServiceException();
				}

				var jObj = JObject.Parse(responseStr);
				var ReturnValue = jObj["ReturnValue"].Value<int>();
				if (ReturnValue > 0)
				{
					return new LogisticsResult2(jObj["RecList"][0]["cNo"].Value<string>());
				}
				throw new Exception(Helper.GetErrorMessage(ReturnValue.ToString()));
			}
		}

		/// <summary>
		/// Asks for page 1 with up to 100 records per page, filtered by cqNum.
		/// </summary>
		private string GetQueryJosnStr(long timestamp, string[] datas, string orderId)
		{
			string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);
			StringBuilder str = new StringBuilder();

			//request requstName
			str.Append("{\"RequestName\":\"RecList\",");
			str.Append("\"icID\":" + datas[0] + ",");
			str.Append("\"TimeStamp\":" + timestamp + ",");
			str.Append("\"MD5\":\"" + md5 + "\",");
			str.Append("\"iPage\":1,");
			str.Append("\"iPagePer\":100,");
			str.Append("\"cqNum\":\"" + JsonText(orderId) + "\"}");

			return str.ToString();
		}
        /// <summary>
        /// Sends the same EmsKindList request as GetLogisticsWays but keeps every channel that has
        /// a cName, including those starting with 'A'. It returns null when no channel is kept, and
        /// throws UnlicensedException when ReturnValue is zero or less.
        /// </summary>
        public string[] GetLogisticsWaysForEUB(string apiUri, string[] datas)
        {
            using (WebClient webHelper = new WebClient())
            {
                long timestamp = Helper.ToTimestamp();
                string jsonStr = GetLogisticsWayJosnStr(timestamp, datas);
                string responseStr = null;

                try
                {
                    responseStr = Encoding.UTF8.GetString(webHelper.UploadData(apiUri,
                        Encoding.UTF8.GetBytes(jsonStr)));
                }
                catch
                {
                    throw new NotFoundServiceException();
                }

                if (responseStr != null)
                {
                    var responseInfo = JObject.Parse(responseStr);
                    var returnValue = responseInfo["ReturnValue"].Value<int>();
                    if (returnValue > 0)
                    {
                        JArray jarr = responseInfo["List"].Value<JArray>();

                        List<string> logistics = new List<string>();
                        foreach (JToken childrenToken in jarr)
                        {
                            var cName = childrenToken["cName"].Value<string>();
                            if (cName != null)
                            {
                                string oName = childrenToken["oName"].Value<string>();
                                logistics.Add(oName);
                            }
                        }

                        if (logistics != null && logistics.Count > 0)
                        {
                            return logistics.ToArray();
                        }
                    }
                    else
                        throw new UnlicensedException("用户Id或授权密钥不正确!");
                }
            }
            return null;
        }

        /// <summary>
        /// Uploads one EUB order in a single EPostUpload request and reports the outcome through
        /// the return value and order.ErrorMessage. A positive ReturnValue stores a result built
        /// from cNo and the order's price and weight, and marks the order submitted.
        /// </summary>
        public bool SubmitOrderEUB(OrderEUB order, string url, string[] datas)
        {
            var timestamp = Helper.ToTimestamp();
            var reqeustDatas = GetEUBRequestData(order, timestamp, datas);
            string responeStr = null;
            try
            {
                using (WebClient client = new WebClient())
                {
                    // responeStr is assigned before parsing, so if the reply isn't valid JSON the
                    // catch below can still show it.
                    responeStr = Encoding.UTF8.GetString(client.UploadData(url, Encoding.UTF8.GetBytes(reqeustDatas)));
                    var jobject = JObject.Parse(responeStr);
                    var returnValue = jobject["ReturnValue"].Value<int>();
                    if (returnValue > 0)
                    {
                        var attributionNo = JObject.Parse(responeStr)["cNo"].Value<string>();
                        if (!string.IsNullOrWhiteSpace(attributionNo))
                        {
	                        order.Source.NewLogistics = new LogisticsResult2(attributionNo, order.EMSKIND, order.FPrice, order.FWeight, order.TrackingNumber, order.EMSKIND);
                        }
                        else
                        {
	                        order.Source.NewLogistics = new LogisticsResult2(null, order.EMSKIND, order.FPrice, order.FWeight, null, order.EMSKIND);

                        }
						order.IsSubmitted = true;

                        return true;
                    }

                    // The service's cMess is used when it is not blank; otherwise the code is
                    // mapped to text.
                    var cMess = jobject["cMess"].Value<string>();
                    if (string.IsNullOrWhiteSpace(cMess))
                        order.ErrorMessage = Helper.GetErrorMessage(returnValue.ToString());
                    else
                        order.ErrorMessage = cMess;
                }
            }
            catch
            {
                // A reply that was received but couldn't be handled is shown raw; with no reply at
                // all, a connection message is used.
                if (!string.IsNullOrWhiteSpace(responeStr))
                    order.ErrorMessage = responeStr;
                else
                    order.ErrorMessage = String.Format("服务器链接异常，请稍后再试或者联系{0}客户！", Helper.LogisticsName);
            }
            return false;
        }

        /// <summary>
        /// Builds the EPostUpload body for a single-item order. The origin is fixed to CN, and
        /// weight, quantity and price are written unquoted as numbers.
        /// </summary>
        private string GetEUBRequestData(OrderEUB order, long timestamp, string[] datas)
        {
            StringBuilder str = new StringBuilder();
            string md5 = Helper.GenMD5(datas[0] + timestamp + datas[1], Encoding.UTF8);

            str.Append("{\"RequestName\":\"EPostUpload\",");
            str.Append("\"icID\":" + datas[0] + ",");
            str.Append("\"TimeStamp\":" + timestamp + ",");
            str.Append("\"MD5\":\"" + md5 + "\",");
            str.Append("\"cNum\":\"" + JsonText(order.NUM) + "\",");
            str.Append("\"cEmsKind\":\"" + JsonText(order.EMSKIND) + "\",");
            str.Append("\"cDes\":\"" + JsonText(order.Rcountry.NameCN) + "\",");
            str.Append("\"fWeight\":" + order.FWeight + ",");
            str.Append("\"cReceiver\":\"" + JsonText(order.Receiver) + "\",");
            // Only Street1 is sent, with double quotes turned into spaces; unlike GetRequestData,
            // Street2 is not included.
            str.Append("\"cRAddr\":\"" + JsonText(order.Street1.Replace('"', ' ')) + "\",");
            str.Append("\"cRCity\":\"" + JsonText(order.RCity) + "\",");
            str.Append("\"cRProvince\":\"" + JsonText(order.RProvince) + "\",");
            str.Append("\"cRCountry\":\"" + JsonText(order.Rcountry.NameEN) + "\",");
            str.Append("\"cRPostcode\":\"" + JsonText(order.RPostCode) + "\",");
            str.Append("\"cRPhone\":\"" + JsonText(order.RPhone) + "\",");
            str.Append("\"cRSms\":\"" + JsonText(order.RSMS) + "\",");
            str.Append("\"cGoods\":\"" + JsonText(order.CGoods) + "\",");
            str.Append("\"cGoodsA\":\"" + JsonText(order.CGoodsA) + "\",");
            str.Append("\"iQuantity\":" + order.IQuantity + ",");
            str.Append("\"cOrigin\":\"CN\",");
            str.Append("\"fPrice\":" + order.FPrice + "}");

            return str.ToString();
        }

        /// <summary>
        /// Sends the same sGetLabel body as Print but with the caller's account data, and expects a
        /// JSON reply. On ReturnValue "1", cMess holds a URI that is opened; otherwise cMess is
        /// thrown as the message.
        /// </summary>
        public void PrintEUB(string url, List<string> trackNumbers, string printValue, string[] datas)
        {
            var timestamp = Helper.ToTimestamp();
            string jsonStr = GetPrintJosnStr(timestamp, datas, trackNumbers, printValue);
            using (var client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/x-www-form-urlencoded;charset=utf-8");
                var result = Encoding.UTF8.GetString(client.UploadData(url, "POST", Encoding.UTF8.GetBytes(jsonStr)));

                var obj = JObject.Parse(result);

                var returnValue = obj["ReturnValue"].Value<string>();
                if (returnValue == "1")
                {
                    var printUri = obj["cMess"].Value<string>();
                    ControlLibrary.ProcessHelper.OpenUri(printUri);
                }
                else
                    throw new Exception(obj["cMess"].Value<string>());
            }
        }
    }
}
