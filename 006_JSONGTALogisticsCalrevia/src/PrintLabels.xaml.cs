/*
 * Fetches the available label types through a background call once the window has loaded, then
 * fills the list with the first entry selected. On Build it opens the label address made from the
 * chosen type, the invoice flag and the stored tracking numbers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.Calrevia
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑：选择标签类型后打开服务生成的标签地址
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        private readonly string[] _trackingNumbers;

        public PrintLabels(IEnumerable<string> trackingNumbers)
        {
            InitializeComponent();
            // Copied once, so the caller's sequence is enumerated a single time and later changes
            // to it do not alter the labels requested.
            _trackingNumbers = trackingNumbers.ToArray();
            Loaded += PrintLabels_Loaded;
        }

        private void PrintLabels_Loaded(object sender, RoutedEventArgs e)
        {
            IsShowProgressBar = true;
            ThreadProxy.Execute(Helper.Create().GetLabelType, GetLabelTypeCallback);
        }

        private void GetLabelTypeCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                Close();
            }
            else
            {
                labelTypes.ItemsSource = (string[])obj.Result;
                labelTypes.SelectedIndex = 0;
            }
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // A missing selection passes null as the type, and an indeterminate check box counts
            // as no invoice.
            ProcessHelper.OpenUri(Helper.GetLableUri(labelTypes.SelectedItem as string, hasInvoice.IsChecked == true, _trackingNumbers));
            DialogResult = true;
        }
    }
}
