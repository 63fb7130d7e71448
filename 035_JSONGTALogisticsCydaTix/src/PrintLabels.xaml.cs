/*
 * Dialog that prints labels for a set of tracking numbers handed to its constructor. The Build
 * button sends them, with a fixed template name, to the nested PrintViewModel and then closes the
 * window. The view model gets a list of domain URLs from Helper.GetDomainUrls and tries them in
 * order through LogisticsBLL. An error appears only when the last domain also fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CydaTix
{

    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        private readonly PrintViewModel _printViewModel;
        private string[] TrcArray;
        public PrintLabels(string[] strArray)
        {
            InitializeComponent();
            this.TrcArray = strArray;
            _printViewModel = new PrintViewModel();
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // The window closes whether or not printing succeeded; a failure only appears as a
            // message box from ExcutePrint. TrcArray must be non-null, since ToList throws on
            // null.
            _printViewModel.ExcutePrint(TrcArray.ToList(), "CDEK面单A4");
            this.Close();
        }

        /// <summary>
        /// PrintViewModel
        /// </summary>
        private class PrintViewModel
        {
            private readonly LogisticsBLL _logisticsBLL;

            public PrintViewModel()
            {
                _logisticsBLL = new LogisticsBLL();
            }

            /// <summary>
            /// 获取打印类型
            /// </summary>
            public Dictionary<string, string> GetPrintTypes()
            {
                // Tries each domain from "printTypeUri" in order and returns the first non-empty
                // dictionary. An exception from any domain but the last is swallowed, and the last
                // one's message is shown. Returns null when every domain fails or returns nothing.
                try
                {
                    var domainUrl = Helper.GetDomainUrls("printTypeUri");
                    var i = 0;
                    foreach (var domain in domainUrl)
                    {
                        try
                        {
                            var dic = _logisticsBLL.GetPrintTypes(domain);
                            if (dic.Count != 0) return dic;
                        }
                        catch (Exception ex)
                        {
                            if (i == domainUrl.Count - 1)
                            {
                                MessageBoxHelper.ShowMessage(ex.Message);
                            }
                        }

                        i++;
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowMessage(ex.Message);
                    return null;
                }
            }

            /// <summary>
            /// 执行打印
            /// </summary>
            public void ExcutePrint(List<string> trackLists, string printValue)
            {
                // Stops at the first domain whose Print call does not throw. With three domains
                // where the first throws and the second succeeds, the loop breaks after the second
                // and nothing is shown. Only a failure on the last domain shows its message, and
                // an empty domain list does nothing at all.
                var domainUrl = Helper.GetDomainUrls("printTypeUri2");
                var i = 0;
                foreach (var domain in domainUrl)
                {
                    try
                    {
                        _logisticsBLL.Print(trackLists, printValue, domain);
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (i == domainUrl.Count - 1)
                        {
                            MessageBoxHelper.ShowMessage(ex.Message);
                        }
                    }

                    i++;
                }
            }
        }
    }
}
