/*
 * Lets the user pick one of four EUB or Australian-post label formats and requests labels for the
 * given tracking numbers. Build_Click tries each configured domain URL in turn and closes the
 * dialog with DialogResult true on the first call that does not throw. If every URL fails, only
 * the last one's error is shown.
 */
using System;
using System.Linq;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CydaTix
{
    /// <summary>
    /// PrintLabelsEUB.xaml 的交互逻辑：EUB、澳邮标签（打开物流商返回的标签地址）
    /// </summary>
    public partial class PrintLabelsEUB : BaseWindow
    {
        private readonly string[] _trackNumbers;

        public PrintLabelsEUB(string[] trackNumbers)
        {
            InitializeComponent();
            Title = string.Format("生成{0}打印标签", Helper.LogisticsName);
            _trackNumbers = trackNumbers;
            // Each entry pairs the caption shown with the print type code passed to PrintEUB;
            // index 0 is preselected, so an item is selected from the start.
            labelSizes.ItemsSource = new[]
            {
                new MyType("EUBA4纸张输出", "EUB_A4_PDF_BATCH"),
                new MyType("EUB4*4标签输出", "EUB_44_PDF_BATCH"),
                new MyType("澳邮A4纸张输出", "AUPX_A4_PDF_BATCH"),
                new MyType("澳邮标签输出", "AUPX_44_PDF_BATCH"),
            };
            labelSizes.SelectedIndex = 0;
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // When login validation fails, nothing is sent and the window stays open.
            if (Helper.ValidationLogin())
            {
                var printValue = ((MyType)labelSizes.SelectedItem).Value;
                var urls = Helper.GetDomainUrls("printTypeUri2");
                // This is failover: with two URLs, the second is tried only when the first throws,
                // and earlier errors are dropped. An empty list sends nothing and leaves the
                // dialog open.
                for (int i = 0; i < urls.Count; i++)
                {
                    try
                    {
                        LogisticsBLL.CreateCurrent().PrintEUB(urls[i], _trackNumbers.ToList(), printValue, Helper.GetClientAccount());
                        DialogResult = true;
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (i == urls.Count - 1)
                        {
                            MessageBoxHelper.ShowMessage(ex.Message);
                        }
                    }
                }
            }
        }
    }
}
