/*
 * Label dialog: the constructor stores the order ids and waits for Loaded, which shows the
 * progress bar and fetches the label formats on a worker thread. The callback closes the window on
 * error, or binds the formats to the selector. Build_Click puts the chosen format and the stored
 * ids into the label URL, opens it in the default handler and closes the dialog with DialogResult
 * true.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows;

namespace JSON.GTA.Logistics.CALVERO
{
	/// <summary>
	/// 选择标签格式后在浏览器中打开订单标签。
	/// </summary>
	public partial class PrintLabels : BaseWindow
	{
		private string[] orderIds;

		public PrintLabels(string[] ids)
		{
			InitializeComponent();
			orderIds = ids;
			// Fetching waits until Loaded so that the window and its progress bar are already
			// visible.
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
			IsShowProgressBar = false;
			if (obj.HasError)
			{
				MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
				Close();
				return;
			}
			// The as cast gives null if the result is not a list, which leaves the selector empty.
			labelSize.ItemsSource = obj.Result as List<PrintType>;
		}

		private List<PrintType> GetPrintType()
		{
			try
			{
				using (var wb = new System.Net.WebClient())
				{
					var list = new List<PrintType>();
					// UploadString with an empty body sends a POST; the reply must be a JSON array
					// whose elements are objects, or the cast throws inside the try.
					foreach (JObject obj in JArray.Parse(wb.UploadString(Helper.PrintTypes, string.Empty)))
					{
						int formatid = 0;
						// An empty or blank format_id gives FormatId 0; otherwise the text is read
						// as an int, for example "12" gives 12.
						if (!string.IsNullOrWhiteSpace(obj["format_id"].Value<string>()))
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
				// Any failure, whether network, parsing or a cast, becomes one message naming the
				// company, followed by a tab and the original message; the callback shows it and
				// closes the window.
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
			// FormatPath and PrintTypes fill the {0} and {1} slots of Helper.printUrl.
			ProcessHelper.OpenUri(Helper.GetPrintLableUrl(selectedItem.FormatPath, selectedItem.PrintTypes, orderIds));
			DialogResult = true;
		}
	}

	/// <summary>
	/// One label format as the selectLabelType interface returns it.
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
