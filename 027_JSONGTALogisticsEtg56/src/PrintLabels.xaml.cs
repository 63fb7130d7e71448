/*
 * Collects label-printing options for a set of order ids through five combo boxes. It then opens a
 * label-print address through ProcessHelper.OpenUri, with those options and the saved account name
 * as query parameters, and closes itself. Each static list pairs the text shown to the user with
 * the value placed in the query.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Etg56
{
    /// <summary>
    /// Interaction logic for PrintLabels.xaml
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Order ids from the caller, joined with commas into the apRefNo parameter, e.g.
        /// ["A1","B2"] gives "A1,B2".
        /// </summary>
        private string[] OrderIds;
        /// <summary>
        /// 打印尺码数据
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string>> PrintType = new[]
        {   
            new KeyValuePair<string, string>("A4", "A4"),
            new KeyValuePair<string, string>("标签纸(100*90)", "Label_100_90"),
            new KeyValuePair<string, string>("标签纸(100*100)", "Label_100_100"),

        };

        private static readonly IEnumerable<KeyValuePair<string, string>> CankaohaoInfo = new[]
        {   
            new KeyValuePair<string, string>("显示参考号", "0"),
            new KeyValuePair<string, string>("不显示参考号", "1"),
            new KeyValuePair<string, string>("参考号生成条码", "2"),

        };


        private static readonly IEnumerable<KeyValuePair<string, string>> PeihuoInfo = new[]
        {   
            new KeyValuePair<string, string>("不打印配货单", "0"),
            new KeyValuePair<string, string>("打印配货单", "1"),

        };


        private static readonly IEnumerable<KeyValuePair<string, string>> AbColset = new[]
        {   
            new KeyValuePair<string, string>("打印报关单", "Y"),
            new KeyValuePair<string, string>("不打印报关单", "N"),

        };



        private static readonly IEnumerable<KeyValuePair<string, string>> ItemTitle = new[]
        {   
            new KeyValuePair<string, string>("显示物品详情", "0"),
            new KeyValuePair<string, string>("不显示物品详情", "1"),

        };



        /// <summary>
        /// Only the item sources are bound here, so Build_Click needs a selection in every combo
        /// box; otherwise SelectedValue.ToString() throws NullReferenceException.
        /// </summary>
        public PrintLabels(string[] orderids)
        {
            InitializeComponent();
            this.OrderIds = orderids;
            labelSize.ItemsSource = PrintType;
            PrintProduct.ItemsSource = ItemTitle;
            customMsg.ItemsSource = AbColset;
            peihuoMsg.ItemsSource = PeihuoInfo;
            cankaoMsg.ItemsSource = CankaohaoInfo;
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // When the login check fails, nothing is opened and the window stays open.
            if (Helper.ValidationLogin())
            {
                var accountNameAndPwd = Helper.GetAccountPwd();
                // Placeholder order differs from argument order: {5} is the peihuoMsg choice and
                // {6} the cankaoMsg choice, which goes into refNo; only the account name from the
                // saved pair is sent.
                ProcessHelper.OpenUri(string.Format("http://sys.etg56.com/apiLabelPrint/freemarkerPrint?&apUserId={0}&apRefNo={1}&abOrder=&abOrderType=&abColset={2}&printNumber=6&sellerID=1&pageType={3}&buyerID=0&printPosition=0&consignor=1&prTime=0&itemTitle={4}&bglabel=1&mergePrint=1&refNo={6}&sysAccount=1&barcodePrint=0&printType=pdf&fontSize=8&peihuo={5}", accountNameAndPwd[0], string.Join(",", OrderIds), customMsg.SelectedValue.ToString(), labelSize.SelectedValue.ToString(), PrintProduct.SelectedValue.ToString(), peihuoMsg.SelectedValue.ToString(), cankaoMsg.SelectedValue.ToString()));
                this.Close();
            }
        }
    }
}
