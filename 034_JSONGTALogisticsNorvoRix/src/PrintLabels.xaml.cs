/*
 * Requests shipping labels for a set of order ids. Build_Click checks the stored account and
 * builds a SOAP envelope carrying the label options and order list. It passes the envelope to
 * GetLable through ThreadProxy; GetLable posts it and extracts the label file address.
 * GetLableCallback opens that address and closes the dialog, or shows the error.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System.Net;
using System.Xml;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Windows.Markup;

namespace JSON.GTA.Logistics.NorvoRix
{
  //<p lang="zh-CN">面单打印</p>
  public partial class PrintLabels : BaseWindow
  {
    private string[] OrderIds;

    //<p lang="zh-CN">构造函数</p>
    //<param name="orderids">订单编号</param>
    public PrintLabels( string[] orderids )
    {
      InitializeComponent();
      OrderIds = orderids;
      // Selecting the first entries means GetJsonStr always has a paper type and content type,
      // even if the user changes nothing.
      labelSize.SelectedIndex = 0;
      cententtype.SelectedIndex = 0;
    }


    //<p lang="zh-CN">执行打印</p>
    private void Build_Click(object sender, RoutedEventArgs e)
    {
      IsShowProgressBar = true;
      ProgressMessage = "正在获取打印标签……";
      // Without a saved account the request is never built and the progress bar set above is
      // turned off again.
      if ( Common.Current.CheckAccount() )
      {
        // GetJsonStr is evaluated here as an argument before Execute runs, so the form controls
        // are read at click time and GetLable only receives the finished envelope.
        ThreadProxy.Execute<string, string>(GetLable, GetJsonStr(), GetLableCallback);
      }
      else
      {
        IsShowProgressBar = false;
        MessageBoxHelper.ShowMessage("请先输入客户验证码及验证码后再试！");
      }
    }
    //<p lang="zh-CN">回调</p>
    private void GetLableCallback(ThreadProxyCallbackResult obj)
    {
      IsShowProgressBar = false;
      if ( obj.HasError )
      {
        MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
      }
      else if ( obj.Result != null )
      {
        // Opening the returned address and setting DialogResult closes this window; a null result
        // with no error only hides the progress bar.
        LogisticsClientHelper.OpenUri(obj.Result.ToString());
        DialogResult = true;
      }
    }
    //<p lang="zh-CN">获取json字符串</p>
    private string GetJsonStr()
    {
      // File type is always sent as "2"; paper and content type come from the two combo boxes.
      string cetify = "2";
      var pagetype = labelSize.SelectedValue;
      var pagesinze = cententtype.SelectedValue;
      var postdata = new
      {
        configInfo = new
        {
          lable_file_type = cetify,
          lable_paper_type = pagetype,
          lable_content_type = pagesinze,
          additional_info = new
          {
            lable_print_invoiceinfo = ckb_Peihuo.IsChecked == true ? "Y" : "N",
            lable_print_buyer_company = "N",
            lable_print_datetime = Time_Peihuo.IsChecked == true ? "Y" : "N",
            customsdeclaration_print_actualweight = actualweight.IsChecked == true ? "Y" : "N"
          }
        },
        listorder = new ArrayList()
      };
      // Adds one object per order id, e.g. ids A and B give listorder
      // [{"order_id":"A"},{"order_id":"B"}].
      foreach ( var orderId in OrderIds )
      {
        var customercode = new { order_id = orderId };
        postdata.listorder.Add( customercode );
      }
      var jsonstr = JsonConvert.SerializeObject( postdata );

      StringBuilder strSoap = new StringBuilder();
      strSoap.Append( "<?xml version=\"1.0\" encoding=\"utf-8\"?>" );
      strSoap.Append( "<s:Envelope xmlns:s =\"http://schemas.xmlsoap.org/soap/envelope/\">" );
      strSoap.Append( "<s:Body>" );
      strSoap.Append( " <ServiceEntrance xmlns=\"http://tempuri.org/\" xmlns:i =\"http://www.w3.org/2001/XMLSchema-instance\">" );
      // The stored account id and password go out as appToken and appKey, and the JSON text is
      // placed into paramsJson as is.
      strSoap.AppendFormat( "<appToken>{0}</appToken>", Common.Current.AccountId );
      strSoap.AppendFormat( "<appKey>{0}</appKey>", Common.Current.AccountPassword );
      strSoap.AppendFormat( "<serviceMethod>{0}</serviceMethod>", "getnewlabel" );
      strSoap.AppendFormat( "<paramsJson>{0}</paramsJson>", jsonstr );
      strSoap.Append( "</ServiceEntrance>" );
      strSoap.Append( "</s:Body>" );
      strSoap.Append( "</s:Envelope>" );

      return strSoap.ToString();
    }
    //<p lang="zh-CN">获取面单信息</p>
    private string GetLable( string JsonStr )
    {
      try
      {
        var resultstr = string.Empty;

        using ( WebClient client = new WebClient() )
        {
          client.Headers[ "Content-Type" ] = "text/xml; charset=utf-8";
          client.Headers[ "SOAPAction" ] = "http://tempuri.org/ServiceEntrance";
          resultstr = Encoding.UTF8.GetString( client.UploadData( Common.GetSubmitUri(), Encoding.UTF8.GetBytes( JsonStr ) ) );

          XmlDocument xmldoc = new XmlDocument();
          xmldoc.XmlResolver = null;
          xmldoc.LoadXml( resultstr );
          // The SOAP response wraps a JSON string in ServiceEntranceResult; only success "1"
          // counts, and then the first element of data supplies lable_file.
          JObject result = JObject.Parse( xmldoc.GetElementsByTagName( "ServiceEntranceResult" )[ 0 ].InnerText );
          if ( result.Value<string>( "success" ) == "1" )
          {
            return result.Value<JArray>( "data" )[ 0 ].Value<string>( "lable_file" );
          }
          // Any other success value becomes an exception carrying the service's cnmessage text.
          throw new Exception( result[ "cnmessage" ].Value<string>() );
        }
      }
      catch
      {
        throw;
      }
    }
  }
}
