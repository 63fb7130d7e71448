/*
 * Window that lets the user choose a label type and fetches labels for the given ids from the
 * carrier API. The constructor may trim the id list for one company and creates the API service.
 * On Loaded the label choices come either from a fixed list or from an asynchronous GetLabelType
 * call. Build_Click sends the ids and the chosen label to PrintLabelByte on a worker thread.
 * PrintLabelCallback then saves the returned PDF bytes or opens the returned address, and closes
 * the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Extensions;
using JSON.GTA.Utilities;
using JSON.LogisticsDock;
using Microsoft.Win32;
using System.Text;

namespace JSON.GTA.Logistics.SyveDor
{
    /// <summary>
    /// PrintLabelView.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabelView : BaseWindow
    {
        LogisticsCompany _company;
        /// <summary>
        /// The ids sent as a list to PrintLabelByte, either tracking numbers or other package ids
        /// depending on the caller.
        /// </summary>
        string[] orderIds;

        LogisticsApi _logisticsApi = null;

        public PrintLabelView(string[] orderids, LogisticsCompany company)
        {
            // The ten-slot array is replaced for all companies; for the one capped at ten it is
            // replaced by an array sized to the ids kept.
            orderIds = new string[10];
            _company = company;
            Title = string.Format("生成{0}物流标签", _company.GetDisplayName());
            InitializeComponent();

            //如果物流公司是‘大陆速邮’，因为一次只能打印10个标签，因此只取前10个
            if (company == LogisticsCompany.速邮)
            {
                Prompt.Visibility = Visibility.Visible;
                // Keeps at most the first ten ids: 14 ids keep ten, and 6 ids keep all six.
                var dival = orderids.Length >= 10 ? 10 : orderids.Length;
                orderIds = new string[dival];
                for (int i = 0; i < dival; i++)
                {
                    orderIds[i] = orderids[i];
                }
            }
            else
            {
                orderIds = orderids;
            }

            _logisticsApi = LogisticsApi.CreateLogisticsService(company.ToEmun<LogisticsCompanyLDO>(), false);
            this.Loaded += new RoutedEventHandler(PrintLabelView_Loaded);
        }

        private ObservableCollection<LabelTypeLDO> _lableType;
        public ObservableCollection<LabelTypeLDO> LableType
        {
            get { return _lableType; }
            set { _lableType = value; }
        }

        void PrintLabelView_Loaded(object sender, RoutedEventArgs e)
        {
            // Three companies get a fixed list with the first entry preselected and no API call.
            // All others fetch label types asynchronously behind the progress bar.
            switch (_company)
            {
                case LogisticsCompany.Sunyou澳邮宝:
                case LogisticsCompany.Offcn:
                case LogisticsCompany.富韵物流:
                    labelSize.ItemsSource = GetLaoLuoLable();
                    labelSize.SelectedIndex = 0;
                    break;

                default:
                    this.IsShowProgressBar = true;
                    this.ProgressMessage = "正在获取打印标签……";
                    ThreadProxy.Execute<LogisticsAccountLDO, IList<LabelTypeLDO>>(_logisticsApi.GetLabelType, AccountHelper.GetAccountLDO(this._company), GetLableTypeCallback);

                    break;
            }
        }

        private List<LabelTypeLDO> GetLaoLuoLable()
        {
            return new List<LabelTypeLDO> { new LabelTypeLDO("E邮宝A4纸张输出", "EUB_A4_PDF_BATCH"), new LabelTypeLDO("E邮宝4*4标签输出", "EUB_44_PDF_BATCH"), new LabelTypeLDO("GarmeRexPDF文件下载", "FILE_STORE_PDF") };
        }
        private void GetLableTypeCallback(ThreadProxyCallbackResult obj)
        {

            this.IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }

            // If the result is not a List, origin is null, the ?. calls skip the additions and the
            // combo box gets a null source. With a list, Jax gains "YJDY" plus the two EUB
            // entries, 广州富凯 gains the two EUB entries plus FILE_STORE_PDF, and 俄罗斯专线 keeps only
            // the API's types.
            var origin = obj.Result as List<LabelTypeLDO>;
            if (_company == LogisticsCompany.Jax)
            {
                origin?.Add(new LabelTypeLDO("一键打印", "YJDY"));
            }
            if (_company != LogisticsCompany.俄罗斯专线)
            {

                origin?.Add(new LabelTypeLDO("E邮宝A4纸张输出", "EUB_A4_PDF_BATCH"));
                origin?.Add(new LabelTypeLDO("E邮宝4*4标签输出", "EUB_44_PDF_BATCH"));
            }
            if (_company == LogisticsCompany.广州富凯)
            {
                origin?.Add(new LabelTypeLDO("GarmeRexPDF文件下载", "FILE_STORE_PDF"));
            }

            labelSize.ItemsSource = origin;

        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless the login validates and a label type is selected.
            if (AccountHelper.ValidationLogin(_company) && labelSize.SelectedIndex != -1)
            {
                this.IsShowProgressBar = true;
                this.ProgressMessage = "正在生成打印标签……";
                PrintParameterLDO printParam = new PrintParameterLDO();
                printParam.Label = labelSize.SelectedValue.ToString();
                // If the selected value's text contains one of these markers, the label code is
                // taken from the selected item's Value instead.
                if (printParam.Label.Contains("澳邮") || printParam.Label.Contains("E邮宝") || printParam.Label.Contains("GarmeRex"))
                {
                    printParam.Label = (labelSize.SelectedItem as LabelTypeLDO).Value;
                }

                ThreadProxy.Execute<LogisticsAccountLDO, PrintParameterLDO, List<string>, LogisticsCompanyLDO, byte[]>(_logisticsApi.PrintLabelByte, AccountHelper.GetAccountLDO(this._company), printParam, this.orderIds.ToList(), _company.ToEmun<LogisticsCompanyLDO>(), this.PrintLabelCallback);
            }
        }

        private void PrintLabelCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            byte[] str = obj.Result as Byte[];
            // The bytes are decoded as UTF-8 to decide their meaning. Text without "http", or
            // containing "%PDF", is treated as file content and saved; otherwise the text is
            // opened as an address.
            var url = Encoding.UTF8.GetString(str);
            if (!url.Contains("http") || url.Contains("%PDF"))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "*.pdf";
                saveFileDialog.Filter = "txt files(*.pdf)|*.pdf";
                saveFileDialog.RestoreDirectory = true;
                // Default file name from local time; "hh" is the 12-hour clock, so 3 PM and 3 AM
                // give the same hour digits.
                saveFileDialog.FileName = DateTime.Now.ToString("yyyyMMddhhmmss");

                bool? dialogResult = saveFileDialog.ShowDialog();
                if (dialogResult == true)
                {
                    File.WriteAllBytes(saveFileDialog.FileName, str);
                    LogisticsClientHelper.OpenFile(saveFileDialog.FileName);
                }
            }
            else
            {
                LogisticsClientHelper.OpenFile(url);
            }
            // The window closes with false after either branch, even when the save dialog was
            // cancelled.
            this.DialogResult = false;
        }

    }
}
