/*
 * Lets the user pick a label format and opens a print URL for the given order ids. On Loaded,
 * GetPrintType runs on a worker thread: it posts an empty body to Helper.PrintTypes and maps the
 * returned JSON array to PrintType items. GetPrintTypeCallback binds those items to labelSize, or
 * on error shows a message and closes the window. Build_Click picks one of three URLs based on the
 * picking-order box and the company, opens it, and closes the window.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows;

namespace JSON.GTA.Logistics.HualeiSystem
{
	public partial class PrintLabels : BaseWindow
	{
		private string[] orderIds;

		public PrintLabels(string[] ids)
		{
			InitializeComponent();
			// The picking-order option stays visible only for the HualeiSystem company.
			if (Helper.Company != LogisticsCompany.HualeiSystem)
			{
				PickingOrders.Visibility = Visibility.Collapsed;
			}
			orderIds = ids;
			Loaded += PrintLabels_Loaded;
		}

		private void PrintLabels_Loaded(object sender, RoutedEventArgs e)
		{
			IsShowProgressBar = true;
			ProgressMessage = "正在获取打印标签……";
			ThreadProxy.Execute(GetPrintType, GetPrintTypeCallback);
		}

		private void GetPrintTypeCallback(ThreadProxyCallbackResult obj)
		{
			// The progress bar is cleared for both outcomes; on error the window closes without
			// binding any formats.
			IsShowProgressBar = false;
			if (obj.HasError)
			{
				MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
				Close();
				return;
			}
			labelSize.ItemsSource = obj.Result as List<PrintType>;
		}

		private List<PrintType> GetPrintType()
		{
			try
			{
				using (var wb = new System.Net.WebClient())
				{
					var token = wb.UploadString(Helper.PrintTypes, string.Empty);
					var jobj = Newtonsoft.Json.Linq.JArray.Parse(token);
					var list = new List<PrintType>();
					foreach(var m in jobj)
					{
						var obj = (JObject)m;
						int formatid = 0;
						// A blank format_id becomes 0 instead of failing the integer conversion.
						if(!string.IsNullOrWhiteSpace(obj["format_id"].Value<string>()))
						{
							formatid = obj["format_id"].Value<int>();
						}
						list.Add(new PrintType { FormatId = formatid, FormatName = obj["format_name"].Value<string>(), FormatPath = obj["format_path"].Value<string>(), PrintTypes = obj["print_type"].Value<string>() });
					}
					return list;
				}
			}
			catch (Exception ex)
			{
				// Any network or parsing failure is rethrown with the company display name and the
				// original message, which GetPrintTypeCallback then shows.
				throw new Exception($"服务器链接失败，请稍后再试或联系{Helper.Company.GetDisplayName()}\t{ex.Message}");
			}
		}

		private void Build_Click(object sender, RoutedEventArgs e)
		{
			if (labelSize.SelectedItem == null)
			{
				MessageBoxHelper.ShowMessage("请选择当前标签格式");
				return;
			}
			var selectedItem = (PrintType)labelSize.SelectedItem;
			// A checked picking-order box wins over the company check and uses the lblJHD.frx
			// report, with the ids joined by commas, e.g. "A1,A2".
			if(PickingOrders.IsChecked == true)
			{
				ProcessHelper.OpenUri(string.Format(Helper.printUrl, "lblJHD.frx", selectedItem.PrintTypes, string.Join(",", orderIds)));
			}
			else if (Helper.Company == LogisticsCompany.ChukouyiEU)//出口易欧盟用api打印因为需要发送欧盟邮
			{
				// This branch builds a PDF URL on Helper.PrintServerUri, passing FormatPath,
				// PrintTypes and the comma-joined ids as query values.
				ProcessHelper.OpenUri(string.Format(Helper.PrintServerUri + ":8089/order/FastRpt/PDF_NEW.aspx?Format={0}&PrintType={1}&order_id={2}", selectedItem.FormatPath, selectedItem.PrintTypes, string.Join(",", orderIds)));
			}
			else
			{
				ProcessHelper.OpenUri(Helper.GetPrintLableUrl(selectedItem.FormatPath, selectedItem.PrintTypes, orderIds));
			}
			Close();
		}
	}

	/// <summary>
	/// One entry of the format list, filled from format_id, format_name, format_path and
	/// print_type.
	/// </summary>
	public class PrintType
	{
		/// <summary>
		/// 标签格式Id
		/// </summary>
		public int FormatId { get; set; }
		/// <summary>
		/// 标签格式名
		/// </summary>
		public string FormatName { get; set; }
		/// <summary>
		/// 格式地址
		/// </summary>
		public string FormatPath { get; set; }
		/// <summary>
		/// 打印方式
		/// </summary>
		public string PrintTypes { get; set; }
	}
}
