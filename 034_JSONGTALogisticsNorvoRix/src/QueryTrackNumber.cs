using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace JSON.GTA.Logistics.NorvoRix
{
  public class QueryTrackNumber
  {
    //<p lang="zh-CN">获取跟踪号</p>
    //<param name="orderId">订单号</param>
    //<param name="value">跟踪号</param>
    //<returns>成功返回 true 否则返回 false</returns>
    public static bool GetTrackNumber( string orderId, out string value )
    {
      try
      {
        string resultstr = string.Empty;

        using ( WebClient client = new WebClient() )
        {
          // The query is serialized to JSON and then Base64 encoded, and the submit URI is used as
          // a format string that takes "track" and this value.
          var parfama = new { LbpToken = Common.Current.LableToken, order_id = orderId, Lbpflag = "true" };
          var result = Convert.ToBase64String( Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( parfama ) ) );
          resultstr = Encoding.UTF8.GetString( client.DownloadData( string.Format(Common.GetSubmitUri(), "track", result) ));
          JObject resultdata = JObject.Parse( resultstr );
          // The whole response text is searched, so "error" anywhere in it counts as a failure,
          // even inside a tracking detail.
          if ( resultstr.Contains( "error" ) )
          {
            throw new Exception( resultdata.Value<string>( "error" ) );
          }
          JArray childresult = resultdata[ "displaydetail" ] as JArray;
          if ( childresult == null || childresult.Count == 0 )
          {
            value = string.Empty;
            return false;
          }
          // Only the transfer number of the first displaydetail entry is used.
          value = childresult[ 0 ].Value<string>( "transfernumber" );
          return true;
        }
      }
      catch ( WebException exe )
      {
        // Of the exceptions, only WebException turns into false with its message in value; parse errors and the
        // thrown service error reach the caller.
        value = exe.Message;
        return false;
      }
    }
  }
}
