/*
 * A dialog that prints WeDo labels for a given set of tracking numbers. On construction it loads
 * the saved account into Helper.Account if none is set, or else opens the login window. Once
 * loaded, it asks the service in the background for the available label types and fills the size
 * list. Build sends the chosen type and the tracking numbers to the service, writes the returned
 * text to an HTML file in the data folder, opens that file and closes the dialog.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.LogisticsDock;


namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// Interaction logic for PrintLabels.xaml
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Tracking numbers supplied by the caller. They are sent unchanged to the print call.
        /// </summary>
        string[] trackingNumberList;

        IList<LabelTypeLDO> _printType;

        internal PrintLabels(string[] trackings)
        {
            trackingNumberList = trackings;
            this.InitializeComponent();

            if (Helper.Account == null)
            {
                var account = LogisticsClientHelper.Read(LogisticsCompany.WeDo);

                // Unlike Helper.ValidationLogin, the stored record here must have exactly two
                // entries, a name and a key. Anything else goes to the login window.
                if (account != null && account.Length == 2)
                {
                    Helper.Account = new JSON.LogisticsDock.LogisticsAccountLDO();
                    Helper.Account.Name = account[0];
                    Helper.Account.SecretKey = account[1];
                }
                else
                {
                    LoginWindow.ShowWindow();
                }
            }

            // Label types are requested only after the window has loaded, so the callback has a
            // list to fill.
            this.Loaded += new RoutedEventHandler(PrintLabels_Loaded);
        }

        void PrintLabels_Loaded(object sender, RoutedEventArgs e)
        {   
            ThreadProxy.Execute<LogisticsAccountLDO, IList<LabelTypeLDO>>(LogisticsApi.CreateLogisticsService(JSON.LogisticsDock.LogisticsCompanyLDO.WeDo, false).GetLabelType, Helper.Account, GetLabelCallback);
        }

        private void GetLabelCallback(ThreadProxyCallbackResult obj)
        {
            // If the label types cannot be fetched, the dialog closes with a false result.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                this.DialogResult = false;
                return;
            }

            var repond = (IList<LabelTypeLDO>)obj.Result;
            if (repond != null)
            {
                this.PrintType = repond;
                this.labelSize.ItemsSource = this.PrintType;
            }
        }

        public IList<LabelTypeLDO> PrintType
        {
            get { return _printType; }
            set { _printType = value; }
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            PrintParameterLDO parameter = new PrintParameterLDO();
            // SelectedValue is null if no label size has been picked, so the user is asked to pick one.
            if (this.labelSize.SelectedValue == null)
            {
                MessageBoxHelper.ShowDialogMessage("请选择当前标签格式");
                return;
            }
            // The selected value is sent to the service as text, as the label code.
            parameter.Label = this.labelSize.SelectedValue.ToString();

            ThreadProxy.Execute<LogisticsAccountLDO, PrintParameterLDO, List<string>, string>(LogisticsApi.CreateLogisticsService(LogisticsCompanyLDO.WeDo, false).PrintLabel, Helper.Account, parameter, this.trackingNumberList.ToList(), PrintLabelCallback);
        }

        private void PrintLabelCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }

            string printorderResponse = obj.Result.ToString();

            // The file is named after the account. For example, an account named abc writes
            // abcPrint.Html, so each print for the same account overwrites the previous file.
            string htmlFileName = Helper.GetFileName(string.Format("{0}Print.Html", Helper.Account.Name));
            using (WebClient weblient = new WebClient())
            {
                File.WriteAllText(htmlFileName, printorderResponse);
            }

            LogisticsClientHelper.OpenFile(htmlFileName);
            // The dialog ends with false even after printing, so GetPrintLabels returns false in
            // that case too.
            this.DialogResult = false;

        }
    }
}
