/*
 * Lets the user pick a label format for a set of order ids and fetches a printable label link from
 * the carrier's web service. The constructor fills the format list from GetPrintType according to
 * Company. Build_Click gathers the account data and checkbox options and hands GetLable to
 * ThreadProxy.Execute. GetLable calls GetPrintLableUrl, and GetLableCallback then opens a returned
 * link or shows any other text as a message. GetPrintLableUrl is static and takes every input as a
 * parameter, so it does not depend on the window's state.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace JSON.GTA.Logistics.BelbeDex
{
	public partial class PrintLabels : BaseWindow
	{
		/// <summary>
		/// Order ids sent together as one comma-joined corpbillid value in the print request.
		/// </summary>
		private string[] OrderIds;
		public LogisticsCompany Company;
		public PrintLabels(string[] orderids,LogisticsCompany company)
		{
			// Company must be assigned before the format list is built below, because GetPrintType
			// switches on it.
			Company = company;
			InitializeComponent();
			OrderIds = orderids;
            this.labelSize.ItemsSource = GetPrintType();
			// Preselects the first format so Build_Click has a selection to read.
			labelSize.SelectedIndex = 0;
		}
        /// <summary>
        /// Returns display-text and value pairs for the labelSize list; the value is what later
        /// goes into the request's paper element. Carriers whose case ends in break get the five
        /// shared formats plus their own additions, and carriers without a case get only the shared
        /// five. Two cases return a separate list instead.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetPrintType()
        {
            var types = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("标签(100*100)", "100-100"), new KeyValuePair<string, string>("标签(100*150)", "100-150"), new KeyValuePair<string, string>("EUB A4", "00"), new KeyValuePair<string, string>("EUB 10*10", "01"), new KeyValuePair<string, string>("EUB 4x6", "03") };
       
            switch (Company)
            {
                case LogisticsCompany.无锡三三:
                    types.Add(new KeyValuePair<string, string>("A4(1 张)", "A4-1"));
                    types.Add(new KeyValuePair<string, string>("A4 3 个订单", "A4-6-3"));
                    types.Add(new KeyValuePair<string, string>("A4 2 个订单+配货", "A4-6-1"));
                    break;
                case LogisticsCompany.深圳邮限:
                    types.Add(new KeyValuePair<string, string>("A4(钮门)", "0;1;EUB_A4_PDF_BATCH"));   
                    types.Add(new KeyValuePair<string, string>("A4 6 张(100*100)", "A4-6-1"));
                    types.Add(new KeyValuePair<string, string>("香港小包(标签+报关)", "3"));
                    types.Add(new KeyValuePair<string, string>("香港小包(标签+报关+配货)", "4"));
                    types.Add(new KeyValuePair<string, string>("新加坡小包A4", "a4;3"));
                    types.Add(new KeyValuePair<string, string>("新加坡小包A4+配货", "a4;4"));
                    types.Add(new KeyValuePair<string, string>("新加坡小包100*100", "label_80x90;3"));
                    types.Add(new KeyValuePair<string, string>("新加坡小包100*100+配货", "label_80x90;4"));
                    types.Add(new KeyValuePair<string, string>("热敏法向(100*100)", "FR-true"));
                    types.Add(new KeyValuePair<string, string>("热敏德国(100*100)", "GE-true"));
                    types.Add(new KeyValuePair<string, string>("热敏新西兰(100*100)", "NZ-true"));
                    types.Add(new KeyValuePair<string, string>("热敏中欧五国(100*100)", "VPG-true"));
                    break;
				case LogisticsCompany.东莞邮政:
				case LogisticsCompany.深圳新邦:
				case LogisticsCompany.上海AEsop:
					types.Add(new KeyValuePair<string, string>("标签(80*64)", "80-64"));
					types.Add(new KeyValuePair<string, string>("标签(80*86)", "80-86"));
					types.Add(new KeyValuePair<string, string>("A4(3 张)", "A4-3"));
					types.Add(new KeyValuePair<string, string>("A4 6 张(80*86)", "A4-6"));
					types.Add(new KeyValuePair<string, string>("A4(8 张)", "A4-8"));
					types.Add(new KeyValuePair<string, string>("A4 面单(2 张)", "A4-2-1"));
					types.Add(new KeyValuePair<string, string>("A4 6 张(100*100)", "A4-6-1"));
					types.Add(new KeyValuePair<string, string>("A4 两张(100*100)", "A4-2"));
					break;
        case LogisticsCompany.潮州新邦:
          types.Add(new KeyValuePair<string, string>("标签(80*64)", "80-64"));
          types.Add(new KeyValuePair<string, string>("标签(80*86)", "80-86"));
          types.Add(new KeyValuePair<string, string>("A4(3 张)", "A4-3"));
          types.Add(new KeyValuePair<string, string>("A4 6 张(80*86)", "A4-6"));
          types.Add(new KeyValuePair<string, string>("A4(8 张)", "A4-8"));
          types.Add(new KeyValuePair<string, string>("A4(100*135)", "A4-3-135"));
          types.Add(new KeyValuePair<string, string>("标签(100*135)-1", "100-1351"));
          types.Add(new KeyValuePair<string, string>("标签(100*135)-4", "100-135"));
          types.Add(new KeyValuePair<string, string>("A4(A4两张)", "A4-2"));
          types.Add(new KeyValuePair<string, string>("A4(两张)", "A4-2-1"));
          types.Add(new KeyValuePair<string, string>("A4(两张)", "A4-2-1"));
          types.Add(new KeyValuePair<string, string>("A4纸张(自定义标签专用)", "A4-zdy"));   
          types.Add(new KeyValuePair<string, string>("标签(100*180)", "100-180"));
          types.Add(new KeyValuePair<string, string>("标签(100*200)", "100-200"));
          types.Add(new KeyValuePair<string, string>("标签(100*110)", "100-110"));
          types.Add(new KeyValuePair<string, string>("标签(100*70)", "100-70"));

          break;
        case LogisticsCompany.深圳香港邮政:
          // Returns early, so none of the shared entries built above appear for this carrier.
          return new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("EUB A4", "00"), new KeyValuePair<string, string>("EUB 100*100", "01"), new KeyValuePair<string, string>("EUB 4x6", "03"),new KeyValuePair<string, string>("A4打印(燕文)", "A4LC"), new KeyValuePair<string, string>("热敏打印10*10(燕文)", "A10x10LCI"), new KeyValuePair<string, string>("热敏打印 面单一体化(10*10CM)(中邮)", "5"), 
          new KeyValuePair<string, string>("热敏打印 法向面单(10*20CM)(中邮)", "FR"), new KeyValuePair<string, string>("热敏打印 德向面单(10*20CM)(中邮)", "GE"), new KeyValuePair<string, string>("热敏打印 新西兰路向面单(10*20CM)(中邮)","NZ"), 
          new KeyValuePair<string, string>("热敏打印 中欧六国面单(10*20CM)(中邮)", "VPG") };
        case LogisticsCompany.广州明悦:
          types.Add(new KeyValuePair<string, string>("一键打印标签(A4)", ";A4"));
          types.Add(new KeyValuePair<string, string>("一键打印标签(10*10)", ";10*10"));
          types.Add(new KeyValuePair<string, string>("热敏打印 面单一体化(10*10CM)(中邮)", "5"));
          types.Add(new KeyValuePair<string, string>("热敏法向(100*100)(中邮)", "FR"));
          types.Add(new KeyValuePair<string, string>("热敏德国(100*100)(中邮)", "GE"));
          types.Add(new KeyValuePair<string, string>("热敏新西兰(100*100)(中邮)", "NZ"));
          types.Add(new KeyValuePair<string, string>("热敏中欧五国(100*100)(中邮)", "VPG"));
          break;
        case LogisticsCompany.贵州广邮:
          // Also returns its own short list, replacing the shared entries.
          return new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("标签(100*100)", "100-100"), new KeyValuePair<string, string>("A4 6 张(100*100)", "A4-6-1"),new KeyValuePair<string, string>("A4纸张(自定义标签专用)", "A4-zdy")};
         
        default:
					break;
			}
			return types;
		}

		private void Build_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			IsShowProgressBar = true;
			ProgressMessage = "正在获取打印标签……";

			// Without stored account data the request is not sent, and the progress bar is turned
			// off here because no callback will run.
			if (Common.CheckAccount(Company))
			{
				// The account array is read by index later: element 0 goes into clientid and
				// element 1 into authtoken.
				var strs = Common.GetAccount(Company);
				// Each checked option adds a code, and the codes are joined with commas. For
				// example, checking the first and third boxes gives "1,3", and checking none gives
				// an empty string.
				List<string> xmlParam = new List<string>();
				if (addess_Define.IsChecked == true)
				{
					xmlParam.Add("1");
				}
				if (customs_Define.IsChecked == true)
				{
					xmlParam.Add("2");
				}
				if (ckb_Peihuo.IsChecked == true)
				{
					xmlParam.Add("3");
				}
				var content = labelSize.SelectedValue.ToString();
				bool peihuo = Time_Peihuo.IsChecked ?? false;
				// Arguments reach GetLable by position. The joined codes land in printType and the
				// selected format in labelSzie, which GetPrintLableUrl then writes to the content
				// and paper elements respectively.
				ThreadProxy.Execute<string[],string, string, bool, string>(GetLable, strs, string.Join(",", xmlParam), content, peihuo, GetLableCallback);
			}
			else
			{
				IsShowProgressBar = false;
				MessageBoxHelper.ShowMessage("请先输入客户验证码及验证码后再试！");
			}
		}

		private void GetLableCallback(ThreadProxyCallbackResult obj)
		{
			// The progress bar is cleared first, whatever the outcome.
			IsShowProgressBar = false;
			if (obj.HasError)
			{
				MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
			}
			else if (obj.Result != null)
			{
				var text = obj.Result.ToString();
				// GetPrintLableUrl also returns plain text when the service reports unknown order
				// ids, so anything not starting with http is shown instead of opened. The window
				// closes only after a link has been opened.
				if (!text.StartsWith("http", StringComparison.OrdinalIgnoreCase))
				{
					MessageBoxHelper.ShowDialogMessage(text);
					return;
				}
				LogisticsClientHelper.OpenUri(text);
				DialogResult = true;
			}
		}
		private string GetXmlStr(string[] strs)
		{
			return string.Empty;
		}
		private string GetLable(string[] strs, string printType,string labelSzie, bool peihuo)
		{
			return GetPrintLableUrl(Company, OrderIds, strs, printType, labelSzie,  peihuo);
		}
    /// <summary>
    /// Posts a GeOrdertPrintServiceRequest to the carrier endpoint and returns either an absolute
    /// label URL or a message listing the order ids the service did not find. Service errors and
    /// transport failures are thrown to the caller.
    /// </summary>
    public static string GetPrintLableUrl(LogisticsCompany company, string[] orderIds, string[] strs, string content, string labelSzie, bool peihuo)
    {
        // The submit URI is a format string with a {0} placeholder for the method name, as the
        // UploadData call below shows.
        var testUrl = Common.GetSubmitUri(company);

        var xml = new StringBuilder();
        xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
        xml.Append("<GeOrdertPrintServiceRequest>");
        xml.AppendFormat("<authtoken>{0}</authtoken>", strs[1]);
        xml.AppendFormat("<clientid>{0}</clientid>", strs[0]);
        xml.AppendFormat("<corpbillid>{0}</corpbillid>", string.Join(",", orderIds));
        xml.AppendFormat("<url>{0}</url>", testUrl.Substring(0, testUrl.LastIndexOf('/')));
        xml.AppendFormat("<paper>{0}</paper>", labelSzie);
        xml.AppendFormat("<content>{0}</content>", content);
        xml.AppendFormat("<ifprinttime>{0}</ifprinttime>", peihuo ? "1" : "0");
        xml.Append("</GeOrdertPrintServiceRequest>");
        using (var wc = new WebClient())
        {
            var result = string.Empty;
            try
            {
                wc.Headers["SOAPAction"] = "";
                wc.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                result = Encoding.UTF8.GetString(wc.UploadData(string.Format(Common.GetSubmitUri(company), "getOrderPrintLabel"), Encoding.UTF8.GetBytes(xml.ToString())));
                var resultXml = new XmlDocument();
                resultXml.XmlResolver = null;
                // Bare ampersands in the returned URL would make the XML unparseable. They are
                // swapped for a marker before loading and restored when printurl is read.
                resultXml.LoadXml(result.Replace("&", "%json%"));
                // This check runs only after the response has parsed. A response containing a
                // string element is sent to the catch block with the message "001", and the catch
                // block reads printurl from the raw text instead.
                if (result.Contains("<string>"))
                {
                    throw new Exception("001");
                }
                if (resultXml.GetElementInnerText("Ack") == "true")
                {
                    var url = resultXml.GetElementInnerText("printurl").Replace("%json%", "&");

                    var Expect = resultXml.GetElementInnerText("message");
                    var NoBillid = resultXml.GetElementInnerText("notcorpbillid");
                    // A non-empty message means some order ids were not found. That text plus the
                    // notcorpbillid value is returned instead of a URL, and the callback shows it.
                    if (string.IsNullOrWhiteSpace(Expect))
                    {
                        // Relative links are prefixed with the submit URI after its
                        // /PostOrderInterface?method={0} tail has been removed.
                        if (url.Contains("http://"))
                        {
                            return url;
                        }
                        else
                            return Common.GetSubmitUri(company).Replace("/PostOrderInterface?method={0}", "") + url;
                    }
                    else
                        return string.Format(Expect + "不存在的单号：{0}", NoBillid);
                
                

                }
                else
                {
                    // Any Ack other than true becomes an exception carrying the service's Errror
                    // text, and the catch block rethrows it.
                    throw new Exception(resultXml.GetElementInnerText("Errror"));
                }
            }
            catch (Exception ex)
            {
                // Only the "001" case with Ack true is recovered; every other exception is
                // rethrown unchanged.
                if (ex.Message == "001" && result.Contains("<Ack>true</Ack>") && result.Contains("<string>"))
                {
                    // Splitting on both tags puts the first printurl content at index 1, so
                    // a<printurl>/p.pdf</printurl>b gives [a, /p.pdf, b]. An empty piece is
                    // dropped by RemoveEmptyEntries, which shifts what index 1 holds.
                    var t = result.Split(new string[] { "<printurl>", "</printurl>" }, StringSplitOptions.RemoveEmptyEntries);
                    if (t[1].Contains("http://"))
                    {
                        return t[1];
                    }
                    else
                        return Common.GetSubmitUri(company).Replace("/PostOrderInterface?method={0}", "") + t[1];

                }
                else
                    throw;
            }
        }
    }

	}
}
