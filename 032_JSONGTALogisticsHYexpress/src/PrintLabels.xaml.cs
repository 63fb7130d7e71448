/*
 * Window that requests printable files for a set of order reference numbers. The user picks
 * content type and paper type from fixed lists and ticks four options. Build_Click sends all ids
 * in one getnewlabel call with the stored credentials. On success it opens the returned file link
 * and closes; otherwise it shows the response's cnmessage text and stays open.
 */
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Windows;

namespace JSON.GTA.Logistics.HY_express
{
    /// <summary>
    /// PrintLabels.xaml 的逻辑
    /// </summary>
    public partial class PrintLabels : ControlLibrary.BaseWindow
    {
        /// <summary>
        /// Reference numbers supplied by the caller; each one becomes an ObtainOrderInfo in the
        /// request.
        /// </summary>
        private string[] Ids;
        public PrintLabels(string[] ids)
        {
            InitializeComponent();
            Ids = ids;
            this.lable_content_type.ItemsSource = new Dictionary<string, string>
            {
                { "1", "标签" },
                { "2", "报关单" },
                { "3", "配货单" },
                {"4","标签+报关单" },
                {"5","标签+配货单" },
                {"6","标签+报关单+配货单" },
            };
            // Index 0 preselects the first entry, so a selection exists before Build_Click reads
            // SelectedValue.
            this.lable_content_type.SelectedIndex = 0;
            this.lable_paper_type.ItemsSource = new Dictionary<string, string>
            {
                { "1", "标签纸" },
                { "2", "A4纸张" },
            };
            this.lable_paper_type.SelectedIndex = 0;
        }
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // GetCusPas must return at least two entries, because [0] and [1] are read without a
            // check.
            string[] cusPas = Helper.GetCusPas();
            List<ObtainOrderInfo> order = new List<ObtainOrderInfo>();
            foreach (var id in Ids)
            {
                order.Add(new ObtainOrderInfo
                {
                    reference_no = id
                });
            }
            var postdata = new GetLabelInfo()
            {
                listorder = order,
                configInfo = new ConfigInfo() {
                    lable_content_type = this.lable_content_type.SelectedValue.ToString(),
                    lable_file_type = "2",//标签文件类型 pdf或png
                    lable_paper_type = this.lable_paper_type.SelectedValue.ToString(),
                    additional_info= new ConfigAdditionalInfoItem {
                        lable_print_buyerid= (this.lable_print_buyerid.IsChecked == true) ? "Y" : "N" ,
                        lable_print_datetime= (this.lable_print_datetime.IsChecked == true) ? "Y" : "N" ,
                        customsdeclaration_print_actualweight= (this.customsdeclaration_print_actualweight.IsChecked == true) ? "Y" : "N" ,
                        lable_print_invoiceinfo = (this.lable_print_invoiceinfo.IsChecked == true) ? "Y" : "N",
                    }
                }
            };
            var JsonData = Helper.ObjectToJson(postdata);

            var returnData = Helper.ExecMethod(cusPas[0], cusPas[1], "getnewlabel", JsonData);
            var data = JObject.Parse(returnData);
            // The response must contain success. Anything other than the string "1" goes to the
            // message branch.
            if (string.Compare(data["success"].Value<string>(), "1") == 0)
            {
                // Only the first entry of data is opened, even when several ids were sent.
                ProcessHelper.OpenUri(data["data"][0]["lable_file"].Value<string>());
                this.Close();
            }
            else
            {
                MessageBoxHelper.ShowMessage(data["cnmessage"].Value<string>());
            }
        }
    }
}
