/*
 * A dialog that opens a signed print page for a set of order numbers in a chosen label size. The
 * size list pairs display names with size codes. Build_Click puts the selected code, member id and
 * comma-joined orders into the query string, adds the signature, and then closes the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SoldaLio;
using JSON.GTA.API.Contract;
using System.Web.Security;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.SoldaLio
{
    /// <summary>
    /// GtaPrint.xaml 的交互逻辑
    /// </summary>
    public partial class GtaPrint : BaseWindow
    {
       private static readonly IEnumerable<KeyValuePair<string, string>> PrintType =
			new[]
			{
				new KeyValuePair<string, string>("A4","A4"),
				new KeyValuePair<string, string>("标签纸(10*10)","L10x10"), 
			};
       string[] OrderNums;

        private readonly string printAshx = "PrintHandle.ashx";
        public GtaPrint(string[] orderNums)
        {
            this.OrderNums = orderNums;  InitializeComponent();
            this.labelSize.ItemsSource = PrintType;
        }
        private void Build_Click(object sender, RoutedEventArgs e)
        {
           
                var member = ApiClient.GetMemberInfo();
               
                // The format indices are out of order: {4} is the member id, {2} the size code and
                // {3} the comma-joined orders.
                var uri = string.Format("{0}{1}?clientId={4}&size={2}&number={3}", WebUtility.GetOpenUri(), printAshx, labelSize.SelectedValue, string.Join(",", this.OrderNums), member.Id);
                // The signature is the MD5 of size code, member id, account, password and the
                // orders joined with no separator, in exactly this order.
                var token =
                    FormsAuthentication.HashPasswordForStoringInConfigFile(this.labelSize.SelectedValue.ToString() + member.Id +
                    member.Account +
                    member.Password
                          + string.Join("", this.OrderNums), "md5");
                LogisticsClientHelper.OpenUri(string.Format("{0}&signature={1}", uri, token));
                // The dialog closes with a false result even after the page has been opened.
                this.DialogResult = false;
 
        }
    }
}
