/*
 * Lets the user choose label content and paper type for a set of order reference numbers. It then
 * requests the labels from the Imlb2c service on a background thread and opens the URL that comes
 * back. Build_Click packs the choices into JSON, ThreadProxy runs GetBuildLable with it, and the
 * callback hides the progress bar. The callback then either shows the error or closes the dialog
 * with a true result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using JSON.GTA.Logistics.Imlb2c.Properties;
using JSON.GTA.ControlLibrary;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.Imlb2c
{
  /// <summary>
  /// Interaction logic for PrintLabels.xaml
  /// </summary>
  public partial class PrintLabels : BaseWindow
  {
    private string[] Ids;
    public PrintLabels(string[] ids)
    {
      InitializeComponent();
      Ids = ids;
      this.label_content_type.ItemsSource = new Dictionary<string, string>() { { "1", "标签" }, { "2", "报关单" }, { "3", "配货单" }, { "4", "标签+报关单" }, { "5", "标签+配货单" }, { "6", "标签+报关单+配货单" } };
      // The defaults are chosen by position: index 3 is the fourth listed content option, and
      // index 0 is the first paper type.
      this.label_content_type.SelectedIndex = 3;
      this.label_type.ItemsSource = new Dictionary<string, string>() { { "1", "10 * 10 标签" }, { "2", "A4纸张" }, { "3", "10 * 15 标签" } };
      this.label_type.SelectedIndex = 0;
    }

    /// <summary>
    /// iMLB2C获取物流标签信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Build_Click(object sender, RoutedEventArgs e)
    {
      // The JSON is built here on the calling thread before ThreadProxy starts, so the combo box
      // values are read before any background work begins.
      this.IsShowProgressBar = true;
      this.ProgressMessage = "正在生成打印标签……";
      JSON.GTA.Utilities.ThreadProxy.Execute(
        new Func<string, bool>(this.GetBuildLable),
        this.GetPrintJsoData(),
        new Action<JSON.GTA.Utilities.ThreadProxyCallbackResult>(this.GetBuildLableCallback), null);
    }

    void GetBuildLableCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj)
    {
      this.IsShowProgressBar = false;
      if (obj.HasError)
      {
        MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
      }
      else
      {
        this.DialogResult = true;
      }
    }

    bool GetBuildLable(string jsonData)
    {
      try
      {
        // Posts the JSON under the batchGetLabelUrl key. A reply that IsAskSuccess rejects becomes
        // an exception carrying the service's message. The catch rethrows that as a new Exception
        // with the same message, which the callback then shows through obj.Error.
        JObject result = JObject.Parse(global::JSON.GTA.Logistics.Imlb2c.Helper.GetPostData("batchGetLabelUrl", jsonData));
        if (Helper.IsAskSuccess(result))
        {
          LogisticsClientHelper.OpenUri(result.Value<string>("url"));
          return true;
        }
        else
          throw new Exception(global::JSON.GTA.Logistics.Imlb2c.Helper.GetErrorMessage(result));
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
    }

    /// <summary>
    /// 将订单ID数组和标签类型进行json打包
    /// </summary>
    /// <returns></returns>
    string GetPrintJsoData()
    {
      // Both combo boxes need a selection, since SelectedValue.ToString() is called on each.
      // reference_noList carries the ids passed to the constructor unchanged.
      return Newtonsoft.Json.JsonConvert.SerializeObject(
        new { label_content_type = this.label_content_type.SelectedValue.ToString(), label_type = this.label_type.SelectedValue.ToString(), reference_noList = Ids });
    }
  }
}
